/*
 * While the button is held, moves the paddle sideways to the x of whatever the pointer's camera
 * ray hits, keeping its y and z.
 */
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

			if(Physics.Raycast(ray, out rayCastHit)) 
			{	
				Vector3 pos;
				pos = transform.position;
				pos.x = rayCastHit.point.x;
				transform.position = pos;
			}
		}

	}	

	public virtual void Main () {}
}
