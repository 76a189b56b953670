/*
 * While the button is held, slides this object along z to the point the pointer's ray hits, then
 * clamps z to the range -26 to 21.
 */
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
			Vector3 pos;

			if(Physics.Raycast(ray, out hit)) {
				pos = transform.position;
				pos.z = hit.point.z;
				transform.position = pos;
			}

			// The clamp runs even without a hit; a hit at z 30 leaves z at 21.
			if(!(transform.position.z >= -26 )) {
				pos = transform.position;
				pos.z = -26;
				transform.position = pos;
			}
			if(!(transform.position.z <= 21)) {
				pos = transform.position;
				pos.z = 21;
				transform.position = pos;
			}

		}

	}

	public virtual void Main () {}
}
