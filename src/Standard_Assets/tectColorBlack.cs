/*
 * Sets the linked object's GUI text material to black once at start.
 */
using UnityEngine;

[System.Serializable]
public class tectColorBlack : MonoBehaviour {

	public GameObject textObject1;

	public virtual void Start () { textObject1.guiText.material.color = Color.black;}
	public virtual void Update () {}
	public virtual void Main () {}
}
