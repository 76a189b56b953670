/*
 * Destroys any object that collides with this one, 0.2 seconds after contact.
 */
using UnityEngine;

[System.Serializable]
public class collider : MonoBehaviour {
	public ParticleEmitter mParticleEmitter;

	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void OnCollisionEnter (Collision collision) {
		Destroy(collision.gameObject, 0.2f);
	}

	public virtual void Main () {}
}
