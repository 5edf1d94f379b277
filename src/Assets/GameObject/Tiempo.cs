/*
 * Counts whole seconds of play and shows them as an MM:SS clock, using four digit textures. While
 * parar is set, the start mark follows the current time, so paused time is never counted.
 */
using System;
using UnityEngine;

[Serializable]
public class Tiempo : MonoBehaviour
{
	public GUITexture minuto1;
	public GUITexture minuto2;
	public GUITexture segundo1;
	public GUITexture segundo2;
	public Texture[] texturaNumeros;
	public int tiempo;
	public int tiempoInicial;
	public int numsegundo2;
	public int numminuto2;
	public int numminuto1;
	public bool parar;
	public virtual void Start ()
	{
		tiempoInicial = (int)Time.time;
		tiempo = 0;
	}

	public virtual void Update ()
	{
		if (parar) {
			// Moving the mark forward on every paused frame means that, on resume, counting starts
			// from now.
			tiempoInicial = ((int)Time.time);
			return;
		}
		// tiempoInicial moves forward by one second per frame. After a long frame, the clock
		// catches up one second per frame.
		if (Time.time > tiempoInicial) {
			tiempo++;
			tiempoInicial++;
			// (tiempo % 60) % 10 equals tiempo % 10.
			segundo2.texture = texturaNumeros [(tiempo % 60) % 10];
			// At tiempo = 60, the tens-of-seconds digit goes from 5 to 6, resets to 0, and the
			// minute becomes 1. The clock shows 01:00.
			if (tiempo % 10 == 0) {
				numsegundo2++;
				if (numsegundo2 == 6) {
					numsegundo2 = 0;
					numminuto2++;
					minuto2.texture = texturaNumeros [numminuto2 % 10];
					if (numminuto2 == 10) {
						numminuto2 = 0;
						numminuto1++;
						// The clock wraps after 59:59 back to 00:00.
						if (numminuto1 == 6) {
							numminuto1 = 0;
						}
						minuto1.texture = texturaNumeros [numminuto1 % 10];
					}
				}
				segundo1.texture = texturaNumeros [numsegundo2 % 10];
			}
		}
	}

	public virtual void Main ()
	{
	}
}
