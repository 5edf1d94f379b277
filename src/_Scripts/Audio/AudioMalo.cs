/*
 * Plays the AudioSource on this GameObject when Play is called.
 */
using UnityEngine;

[System.Serializable]
public class AudioMalo : MonoBehaviour {
	
	virtual public void Play () {
		this.gameObject.audio.Play();
	}
	
	public void Main() {
	}
}
