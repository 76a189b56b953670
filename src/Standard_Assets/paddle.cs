using UnityEngine;

[System.Serializable]
public class paddle : MonoBehaviour {
	private Ray ray;
	private RaycastHit rayCastHit;
	public virtual void Start () {}

	public virtual void Update () {
		if(Input.GetMouseButton(0))

		{	
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			Vector3 _v3s;
			if(Physics.Raycast(ray, out rayCastHit)) 
			{	
				float x;
				Vector3 pos;
				x = rayCastHit.point.x;
				pos = _v3s = transform.position;
				_v3s.x = x;
				transform.position = _v3s;
			}
		}

	}	

	public virtual void Main () {}
}
