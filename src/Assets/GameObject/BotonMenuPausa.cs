/*
 * Runs one pause-menu action when a touch ends and the point where it began lies on this button's
 * GUI texture, with the action picked by tipo: resume, show the solution, quit, or open help.
 * Start takes the input and game scripts from the "_Juego" object and records the start time,
 * which gates the solution option.
 */
using System;
using UnityEngine;

[Serializable]
public class BotonMenuPausa : MonoBehaviour
{
	public int tipo;
	public GameObject solucion;
	public MostrarMenu botonPausar;
	public GameObject loading;
	public InputManager input;
	public CrearPiezas_Iphone juego;
	public Texture texturaOver;
	public GameObject fondoGanarDifuminado;
	public GameObject ayuda;
	private float tiempoInicial;
	private int tiempoMostrarSolucion;
	private bool cambiandonivel;
	public virtual void Start ()
	{
		GameObject go = GameObject.Find ("_Juego");
		input = (InputManager)go.GetComponent (typeof(InputManager));
		juego = (CrearPiezas_Iphone)go.GetComponent (typeof(CrearPiezas_Iphone));
		tiempoInicial = Time.time;
	}

	public virtual void Update ()
	{
		GUIElement guiEle = guiTexture;
		// Fires on the frame the touch ends, but tests the position where the touch began.
		if (input.inputPhase == InputPhase.Ended && guiEle.HitTest (input.posicionInicialTouch)) {
			//Continuar partida.
			if (tipo == 0) {
				transform.parent.gameObject.SetActiveRecursively (false);
				botonPausar.timer.parar = false;
				juego.congelarRefrescoBotones = false;
				// The body stops being kinematic before the saved velocity is restored, so the
				// ball moves again under physics.
				juego.bola.rigidbody.isKinematic = false;
				juego.bola.rigidbody.velocity = juego.savedVelocity;
				juego.BotonesMostrar ();
				fondoGanarDifuminado.active = false;
			}
			//Mostrar solucion.
			if (tipo == 1) {
				// Touches before tiempoMostrarSolucion seconds have passed since Start do nothing.
				if (tiempoInicial + tiempoMostrarSolucion <= Time.time) {
					solucion.SetActiveRecursively (true);
					transform.parent.gameObject.SetActiveRecursively (false);
					fondoGanarDifuminado.active = false;
					juego.scriptConfigEscenario.noSumarScore = true;
				}
			}
			//Salir.
			if (tipo == 2) {
				guiTexture.texture = texturaOver;
				loading.active = true;
				Application.LoadLevel (1);
			}
			if (tipo == 3) {
				ayuda.SetActiveRecursively (true);
				transform.parent.gameObject.SetActiveRecursively (false);
			}
		}
	}

	public virtual void Main ()
	{
	}
}
