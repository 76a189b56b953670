/*
 * Plays the assigned clip once when the object starts.
 */
using UnityEngine;

[System.Serializable]
public class playSound : MonoBehaviour {
	public AudioClip soundClip;
	public virtual void Start () {audio.PlayOneShot( soundClip );} 

	public virtual void Update () {}
	public virtual void Main () {}
}
