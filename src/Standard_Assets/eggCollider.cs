/*
 * Handles what hits the bucket. A bomb plays a sound and an explosion, then loads the score scene
 * after half a second. Anything else plays a click, jolts the bucket, adds 100 coins, stores the
 * total under tScore for the score scene and updates the coin text. The collided object is then
 * destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class eggCollider : MonoBehaviour {

	public GameObject gObject;
	public int _score = 0;
	public GameObject textObject;

	public AudioClip soundClip;
	public AudioClip tokSoundClip;
	
	public ParticleSystem explosion;

	public virtual void Start () {
		gObject = GameObject.Find ("bucket");
		// Overwrites any tScore left from an earlier round with the starting total.
		PlayerPrefs.SetInt("tScore", _score);
	}

	public virtual void Update () {}

	public virtual void updateText ( int x ) {
		GameObject t;
		t = GameObject.Find ("coinText");
		((TextMesh)t.GetComponent (typeof(TextMesh))).text = (x + " coins");
	}

	public virtual IEnumerator shakeBucket () {
		Vector3 pos;
		pos = gObject.transform.position;
		// Raises the bucket 0.5 for 0.1 s, then lowers it by the same amount.
		pos.y += 0.5f;
		gObject.transform.position = pos;
		yield return new WaitForSeconds(0.1f);
		pos = gObject.transform.position;
		pos.y -= 0.5f;
		gObject.transform.position = pos;
	}

	
	
	public virtual IEnumerator OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "bomb" ) {
			audio.PlayOneShot(soundClip);
			explosion.Play();
			yield return new WaitForSeconds(0.5f);
			Application.LoadLevel ("scoreScene");
		}
		else {
			audio.PlayOneShot(tokSoundClip);
			StartCoroutine ( shakeBucket ());
			 // Each non-bomb catch is worth 100, so three catches show "300 coins".
			 _score += 100;
			PlayerPrefs.SetInt("tScore", _score);
			updateText (_score);
		}
		Destroy (collision.gameObject);
		UnityEngine.Debug.Log("collided object " + collision.gameObject.name);
	}

	public virtual void Main () {}
}
