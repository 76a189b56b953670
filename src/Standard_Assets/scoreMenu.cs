/*
 * Shows the last round's coins and the best total so far, updating bScore first.
 */
using UnityEngine;

[System.Serializable]
public class scoreMenu : MonoBehaviour {

	public int coins;
	public int getBcoins;
	public int bCoins;

	public virtual void Start () {

		coins = PlayerPrefs.GetInt ("tScore");
		getBcoins = PlayerPrefs.GetInt ("bScore");

		// A missing bScore reads 0, so the first result is always stored; with tScore 300 and
		// bScore 200, the best becomes 300.
		if (getBcoins == 0 || coins > getBcoins) {
			PlayerPrefs.SetInt("bScore", coins);
		}

		bCoins = PlayerPrefs.GetInt ("bScore");

		GameObject.Find ("coins").guiText.text = coins + " coins";
		GameObject.Find ("BestCoins").guiText.text = bCoins + " coins";
	}

	public virtual void Update () {}
	public virtual void Main () {}

}
