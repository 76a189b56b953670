using UnityEngine;

[System.Serializable]
public class touchMove : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;

	public virtual void Start () {}

	public virtual void Update () {

		if(Input.GetMouseButton(0))
		{
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			float z;
			Vector3 pos;

			int minZ;
			Vector3 pos1;

			int maxZ;
			Vector3 pos2;

			if(Physics.Raycast(ray, out hit)) {
				z = hit.point.z;
				pos = transform.position;
				pos.z = z;
				transform.position = pos;
			}

			if(!(transform.position.z >= -26 )) {
				minZ = -26;
				pos1 = transform.position;
				pos1.z = minZ;
				transform.position = pos1;
			}
			if(!(transform.position.z <= 21)) {
				maxZ = 21;
				pos2 = transform.position;
				pos2.z = maxZ;
				transform.position = pos2;
			}

		}

	}

	public virtual void Main () {}
}
