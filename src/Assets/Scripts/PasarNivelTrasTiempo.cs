/*
 * Loads scene nivel once tiempoEspera seconds have passed since Start, or at once when Escape is
 * pressed.
 */
using UnityEngine;

[System.Serializable]
public class PasarNivelTrasTiempo : MonoBehaviour
{
private float tiempo;
public int nivel;
public float tiempoEspera;
	public void Start () {
		tiempo=Time.time;
	}
	public void Update () {
	if (Input.GetKey("escape")) Application.LoadLevel(nivel);
		if (Time.time-tiempo>tiempoEspera)
		Application.LoadLevel(nivel);
	}	
	
}
