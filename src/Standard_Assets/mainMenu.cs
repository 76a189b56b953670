/*
 * Handles main-menu clicks with a ray from the main camera through the pointer, up to 100 units.
 * Each recognised object name plays the click sound, then loads a scene or opens a web page.
 */
using UnityEngine;

[System.Serializable]
public class mainMenu : MonoBehaviour {

	public AudioClip soundClip;
	public virtual void Start () {}
	
	public virtual void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
									
			// The names are tested one after another, but a hit has one name, so at most one
			// branch runs.
			if(Physics.Raycast(ray ,out hit ,100)){
				if(hit.collider.gameObject.name == "mItem1"){
					audio.PlayOneShot(soundClip);
					Application.LoadLevel("game_scene");
				}
				if(hit.collider.gameObject.name == "mItem2"){
					audio.PlayOneShot(soundClip);
					Application.LoadLevel("howotoScene");
				}
				if(hit.collider.gameObject.name == "Twitter"){
					audio.PlayOneShot(soundClip);
					Application.OpenURL("https://mobile.twitter.com/");
				}
				if(hit.collider.gameObject.name == "mItem3"){
					audio.PlayOneShot(soundClip);
					Application.LoadLevel("OsusumeScene");
				}

			}
		}
	}

	public virtual void FixedUpdate () {}


	public virtual void Main () {}
}
