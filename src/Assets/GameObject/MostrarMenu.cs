/*
 * This acts as a pause button. A touch that begins on its GUITexture opens menuPause, stops the
 * Tiempo timer, hides the game buttons, and freezes the ball by storing its velocity and making it
 * kinematic. While the help object is active, any new touch reverses that pause. Resuming relies
 * on CrearPiezas_Iphone.savedVelocity, which is written here.
 */
using System;
using UnityEngine;

[Serializable]
public class MostrarMenu : MonoBehaviour
{
	public GameObject menuPause;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public Tiempo timer;
	public GameObject fondoGanarDifuminado;
	public GameObject ayuda;
	public BotonMenuPausa menuBotonPausaAyuda;
	private bool isPlay;
	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		// This is always true, so the later comparison only checks whether ayuda is active.
		bool siAyuda = true;
		// Nothing reacts while a piece is being created.
		if (scriptCrearPiezas.creandoPieza) {
			return;
		}
		if (scriptCrearPiezas.input.pulsado) {
			// Pausing is allowed only when there is no tutorial or the tutorial has been skipped.
			if (scriptCrearPiezas.scriptTutorial == null || scriptCrearPiezas.scriptTutorial.skip) {
				if (scriptCrearPiezas.input.inputPhase == InputPhase.Began && guiTexture.HitTest (scriptCrearPiezas.input.posicionInicialTouch)) {
					menuPause.SetActiveRecursively (true);
					timer.parar = true;
					scriptCrearPiezas.congelarRefrescoBotones = true;
					// The first button's state is read before BotonesOcultar and
					// ResetearEstadoBotones and written back afterwards, so its on state survives
					// those calls.
					if (scriptCrearPiezas.valoresBotonesGUI [0]) {
						isPlay = true;
					} else {
						isPlay = false;
					}
					scriptCrearPiezas.BotonesOcultar ();
					scriptCrearPiezas.ResetearEstadoBotones ();
					if (isPlay) {
						scriptCrearPiezas.valoresBotonesGUI [0] = true;
					}
					// The velocity is stored so the resume paths can assign it back after
					// isKinematic is cleared.
					scriptCrearPiezas.savedVelocity = scriptCrearPiezas.bola.rigidbody.velocity;
					scriptCrearPiezas.bola.rigidbody.isKinematic = true;
					fondoGanarDifuminado.active = true;
				}
			}
		}
		// This does not depend on the hit test or on pulsado. Any touch that begins while help is
		// showing resumes play and closes help.
		if (scriptCrearPiezas.input.inputPhase == InputPhase.Began && ayuda.active == siAyuda) {
			menuBotonPausaAyuda.botonPausar.timer.parar = false;
			menuBotonPausaAyuda.juego.congelarRefrescoBotones = false;
			menuBotonPausaAyuda.juego.bola.rigidbody.isKinematic = false;
			menuBotonPausaAyuda.juego.bola.rigidbody.velocity = menuBotonPausaAyuda.juego.savedVelocity;
			menuBotonPausaAyuda.juego.BotonesMostrar ();
			menuBotonPausaAyuda.fondoGanarDifuminado.active = false;
			ayuda.SetActiveRecursively (false);
		}
	}

	public virtual void Main ()
	{
	}
}
