/*
 * On any collision, this emits particles for half a second and destroys its own object at the same
 * 0.5 s mark.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bombExplosion : MonoBehaviour {

	public ParticleEmitter mParticleEmitter;
	public float radius = 5;
	public float power = 10;

	public virtual void Start () {}

	public virtual void Update () {}

	public virtual void OnCollisionEnter ( Collision collision ) {
		StartCoroutine(explode());
		// The destroy delay matches the emit window in explode.
		Destroy (gameObject,0.5f);	
	}
	
	public virtual IEnumerator explode () {
		mParticleEmitter.emit = true;
		yield return new WaitForSeconds(0.5f);
		mParticleEmitter.emit = false;
	}

	public virtual void Main () {}
}
