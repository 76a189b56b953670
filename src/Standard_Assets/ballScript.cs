/*
 * Launches the ball on wake, speeds it up 5% every two seconds, and ends the game through mainGame
 * once it falls below y = -5.
 */
using UnityEngine;

[System.Serializable]
public class ballScript : MonoBehaviour {

	public MainGame mainGame;

	public virtual void Awake() {
		rigidbody.AddForce(8, 8, 0, ForceMode.Impulse);
		InvokeRepeating("increaseBallVelocity", 2, 2);
	}

	public virtual void Update()
	{
		if (transform.position.y < -5) 
		{
			mainGame.GameOver();
		}
	}

	public virtual void increaseBallVelocity() {
		rigidbody.velocity = rigidbody.velocity * 1.05f;
	}

	public virtual void Main () {}
}
