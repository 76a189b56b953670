/*
 * Colors the GUI text of both linked objects black once at start.
 */
using UnityEngine;

[System.Serializable]
public class textColor : MonoBehaviour {
	
	public GameObject textObject1;
	public GameObject textObject2;
	
	public virtual void Start () {
		textObject1.guiText.material.color = Color.black;
		textObject2.guiText.material.color = Color.black;
	}
	public virtual void Update () {}
	public virtual void Main () {}
}
