/*
 * Counts a score up on a repeating timer and shows it on a 3D text; on game over it stores the
 * score as highScore if it beats the saved value, then loads Menu.
 */
using UnityEngine;

[System.Serializable]
public class MainGame : MonoBehaviour {

	public virtual void Awake () {
		// Fires every 0.05 s, so the score rises by 20 per second.
		InvokeRepeating ("UpdateScore", 0.05f, 0.05f);
	}

	public TextMesh score3DText;
	private int score;

	public virtual void UpdateScore () {
		score++;
		score3DText.text = ("score : " + score);
	}

	public virtual void GameOver () {
		if (score > PlayerPrefs.GetInt("highScore")) {
			PlayerPrefs.SetInt ("highScore", score);
		}
		Application.LoadLevel("Menu");
	}

	public virtual void Main () {}
}
