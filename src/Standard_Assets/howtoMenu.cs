/*
 * On a click or tap, casts a ray up to 100 units from the main camera. If it hits the object named
 * topButton, it plays the click sound and loads topScene.
 */
using UnityEngine;

[System.Serializable]
public class howtoMenu : MonoBehaviour {

	public AudioClip soundClip;

	public virtual void Start () {}

	public virtual void Update () {

		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);

			
			if(Physics.Raycast(ray, out hit, 100)) {
				if(hit.collider.gameObject.name == "topButton") {
					audio.PlayOneShot(soundClip);
					Application.LoadLevel("topScene");
				}
			}

		}
	}


	public virtual void Main () {}
}
