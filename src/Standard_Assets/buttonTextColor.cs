/*
 * Forces the linked text mesh's material to white every frame.
 */
using UnityEngine;

[System.Serializable]
public class buttonTextColor : MonoBehaviour {

	public TextMesh t;

	public virtual void Start () {}
	
	public virtual void Update () { t.renderer.material.color = Color.white;}
	public virtual void Main () {}
}
