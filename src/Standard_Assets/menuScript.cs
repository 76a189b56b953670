/*
 * Handles result-screen clicks. topButton loads topScene, retryButton restarts game_scene and bg3
 * opens a store page.
 */
using UnityEngine;

[System.Serializable]
public class menuScript : MonoBehaviour {
	public AudioClip tadaSoundClip;
	public AudioClip soundClip;

	public virtual void Awake () {}

	public virtual void Start () {}

	public virtual void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = default(RaycastHit);
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
			
			if(Physics.Raycast(ray, out hit, 100)) {
				// Plays for any hit within 100 units, even on objects whose name matches none of
				// the buttons.
				audio.PlayOneShot(soundClip);

				if(hit.collider.gameObject.name == "topButton"){
					Application.LoadLevel("topScene");
				}
				if(hit.collider.gameObject.name == "retryButton"){
					audio.PlayOneShot(soundClip);
					Application.LoadLevel("game_scene");
				}
				if(hit.collider.gameObject.name == "bg3"){
					audio.PlayOneShot(soundClip);
					Application.OpenURL("market://details?id=com.example.game");
				}

			}
			
		}
	}
	
	public virtual void Main () {}
}
