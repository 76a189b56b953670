/*
 * Forces the linked text mesh's material to black every frame.
 */
using UnityEngine;

[System.Serializable]
public class textColorBlack : MonoBehaviour {

	public TextMesh t;

	public virtual void Start () {}

	public virtual void Update () { t.renderer.material.color = Color.black;}
	public virtual void Main () {}
}
