/*
 * Runs a timed round in which three countdowns spawn two kinds of object and bombs at random
 * depths from this object's position. A round timer on a 3D text counts from 40 seconds down to
 * zero, then shows the game-over text and loads the score scene after two seconds. isRunning is
 * set while the round timer runs and gates the first two spawners.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class a : MonoBehaviour {

	public GameObject xObject;
	public GameObject xObject1;
	public GameObject bombObject;
	/// <summary>
	/// Each countdown is reset to the same literal once it fires, so spawns come every 1, 3 and 4
	/// seconds.
	/// </summary>
	public float mTimer = 1f;
	public float mTimer1 = 3f;
	public float mTimer2 = 4f;
	public float gameTimer = 40f;
	public GameObject timerText;
	public bool isRunning = false;
	public int _coins;

	public GUIText overText;

	public virtual void Start () {
		timerText = GameObject.Find ("timerText");
		overText = GameObject.Find ("overText").guiText;
		overText.enabled = false;
	}

	public virtual void Update () {

		if (!(mTimer <= 0)) {
			mTimer -= Time.deltaTime;
		}

		if (!(mTimer > 0) && isRunning) {
			addObject ();
			mTimer = 1f;
		}

		if (!(mTimer1 <= 0)) {
			mTimer1 -= Time.deltaTime;
		}

		if (!(mTimer1 > 0) && isRunning) {
			addObject1 ();
			mTimer1 = 3f;
		}


		if (!(mTimer2 <= 0)) {
			mTimer2 -= Time.deltaTime;
		}

		if (!(mTimer2 > 0)) {
			addBomb ();
			addObject1 ();
			mTimer2 = 4f;
		}

		// The "f0" format rounds, so 39.6 seconds left shows as "Time 40".
		if (!(gameTimer <= 0)) {
			isRunning = true;
			gameTimer -= Time.deltaTime;
			((TextMesh)timerText.GetComponent (typeof(TextMesh))).text = ("Time " + gameTimer.ToString ("f0"));
		}

		if (!(gameTimer > 0)) {
			isRunning = false;
			overText.enabled = true;
			gameTimer = 0;
			((TextMesh)timerText.GetComponent (typeof(TextMesh))).text = "Time 0";
			StartCoroutine(intentToScore ());
		}
		
	}

	public virtual void addObject () {
		Vector3 pos;
		// Random.Range with int arguments excludes the max, so z is a whole number from -7 to 3.
		pos = new Vector3 (transform.position.x, transform.position.y, Random.Range (-7, 4));
		Instantiate (xObject, pos, transform.rotation);
	}

	public virtual void addObject1 () {
		Vector3 pos;
		pos = new Vector3 (transform.position.x, transform.position.y, Random.Range (-7, 4));
		Instantiate (xObject1, pos, transform.rotation);
	}

	public virtual void addBomb () {
		Vector3 pos;
		pos = new Vector3 (transform.position.x, transform.position.y, Random.Range (-7, 4));
		Instantiate (bombObject, pos, transform.rotation);
	}

	public virtual IEnumerator intentToScore () {
		yield return new WaitForSeconds (2);
		Application.LoadLevel ("scoreScene");
	}

	public virtual void Main () {}
}
