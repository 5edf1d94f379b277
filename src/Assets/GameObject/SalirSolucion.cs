/*
 * Closes this overlay and resumes play when a touch is released over its GUITexture.
 */
using System;
using UnityEngine;

[Serializable]
public class SalirSolucion : MonoBehaviour
{
	public InputManager input;
	public bool prevState;
	public Tiempo timer;
	public CrearPiezas_Iphone juego;

	public virtual void Start ()
	{
		// The "_Juego" and "Timer" objects must exist when this starts.
		input = (InputManager)GameObject.Find ("_Juego").GetComponent (typeof(InputManager));
		juego = (CrearPiezas_Iphone)GameObject.Find ("_Juego").GetComponent (typeof(CrearPiezas_Iphone));
		timer = (Tiempo)GameObject.Find ("Timer").GetComponent (typeof(Tiempo));
	}

	public virtual void FixedUpdate ()
	{
		bool positivo = true;
		// prevState marks a press that is in progress. Only the release, not the press, acts.
		if (input.pulsado && !prevState) {
			prevState = true;
		} else {
			if (prevState == positivo && !input.pulsado) {
				// The release position is what counts. If the touch is released outside, prevState
				// stays true, so a later release inside still closes the overlay.
				if (guiTexture.HitTest (input.posicionActualTouch)) {
					gameObject.SetActiveRecursively (false);
					prevState = false;
					timer.parar = false;
					juego.congelarRefrescoBotones = false;
					// Resuming follows the reverse of the pause steps: the timer runs again,
					// buttons refresh, and the ball regains its stored velocity.
					juego.bola.rigidbody.isKinematic = false;
					juego.bola.rigidbody.velocity = juego.savedVelocity;
					juego.BotonesMostrar ();
				}
			}
		}
	}

	public virtual void Main ()
	{
	}
}
