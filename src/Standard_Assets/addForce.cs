/*
 * Pushes this rigidbody downward with an extra constant force of 100 every physics step.
 */
using UnityEngine;

[System.Serializable]
public class addForce : MonoBehaviour {

	public virtual void Start () {}

	public virtual void Update () {}
	public virtual void FixedUpdate () {
		rigidbody.AddForce (Vector3.down * 100);
	}

	public virtual void Main () {}
}
