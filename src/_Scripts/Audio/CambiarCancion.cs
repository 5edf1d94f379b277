/*
 * Swaps the music once: when audioReproductor passes numEspera seconds or stops, it plays
 * audioReproductorFinal on loop, and hecho prevents a repeat.
 */
using UnityEngine;

[System.Serializable]
public class CambiarCancion : MonoBehaviour {
	
	 public AudioSource audioReproductor;
	 public AudioClip audioReproductorFinal;
	 public float numEspera = 6.64f;
	 
	 public bool hecho;
	 
	 public AudioSource audioReproductorEfectos;
	 private InputManager input;
	 
    public void Awake () {
    	input = (InputManager)GameObject.Find("_Juego").GetComponent( typeof(InputManager));
		// When globalData[2] is 0, the camera music stops and hecho blocks the swap.
		if(InputManager.globalData[2] == 0){
		Camera.main.audio.Stop();
		hecho = true;
		}
    }
   
    public void FixedUpdate () {
        if(audioReproductor.time >= numEspera || !audioReproductor.isPlaying)
		  if(!hecho){
			  audioReproductor.Stop();
			  audioReproductor.clip = audioReproductorFinal;
			audioReproductor.Play();
			audioReproductor.loop = true;
			hecho = true;
		  }
    }
	
	public void Main() {
	}
}
