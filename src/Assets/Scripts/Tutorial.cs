using UnityEngine;

/// <summary>
/// This tutorial is driven by the step counter in LateUpdate. It does nothing while lanzar is
/// false, and skip ends it at once.
/// </summary>
public class Tutorial : MonoBehaviour {
	
	public GameObject guiBotonPlay;   
	public GameObject guiBotonClear;
	public GameObject guiBotonBorrar;
	public GameObject guiBotonVigaHorizontal;
	public GameObject guiBotonVigaVertical;
	public GUITexture guiTextTutorial;
	public GameObject guiBotonSkip;
	public GameObject guiBotonDo;
	public GameObject numPiezas;
	public GameObject guiDejar;
	public GameObject guiRotar;
	public GameObject guiMover;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public CamaraControl scriptCamaraControl;
	public GameObject guiStep1;
	public GameObject guiStep2;
	public GameObject guiStep3;
	public GameObject guiStep4;
	public GameObject guiStep5;
	public GameObject guiStep6;
	public GameObject guiStep7;
	public GameObject guiStep8;
	public GameObject guiStep9;
	public GameObject guiStep10;
	public GameObject guiStep11;
	public GameObject guiStep12;
	public Tiempo scriptTimer;
	public bool skip;
	public bool lanzar;
	/// <summary>
	/// 0 means not started. Each StepN method sets it to N, and 12 has no further transition in
	/// LateUpdate.
	/// </summary>
	public int step;
	Vector3 step2PosicionOri;
	Quaternion step3RotacionOri;

	// Use this for initialization
	public void  Awake () {

		//desactivar todo
		guiBotonBorrar.active = false;
		// These stay hidden until the steps reveal them, or until skip or ReiniciarBotones turns
		// them all on.
		guiBotonClear.active = false;
		guiBotonPlay.active = false;
		guiBotonVigaHorizontal.active = false;
		guiBotonVigaVertical.active = false;
		numPiezas.active = false;
	}

// Update is called once per frame

	public void  LateUpdate () {

		//si se pulsa algun boton se salta el tutorial
		if (lanzar) {
			if (skip) {
				//activar botones
				guiBotonBorrar.active = true;
				guiBotonClear.active = true;
				guiBotonPlay.active = true;
				guiBotonVigaHorizontal.active = true;
				guiBotonVigaVertical.active = true;
				// Deactivating this object stops Unity calling LateUpdate, so the skip branch runs
				// only once. Anything that must happen on skip has to come before this call.
				this.gameObject.SetActiveRecursively(false);
				scriptTimer.parar = false;
				numPiezas.active = true;
				// Setting active only switches the root object; the recursive call also turns on
				// its children.
				numPiezas.SetActiveRecursively(true);
			} else {
				//TUTORIAL
				//	If Game_Over = false
				//	¿Lanzar?
				
				//	Step1
				//		Mostrar bocadillo
				//		Mostrar botones de viga H y V
				//		Pulsar boton viga V
				if (step == 0) {
					//pausar juego
					guiTextTutorial.enabled = false;
					// Paused here. In this class it is unpaused only by the skip branch or
					// ReiniciarBotones.
					scriptTimer.parar = true;
					//ocultar botones
					guiBotonSkip.SetActiveRecursively(false);
					guiBotonDo.SetActiveRecursively(false);

					// Step1 sets step to 1, so this pause-and-hide block runs only on the first
					// launched frame.
					Step1();
				} else if (step == 1 && scriptCrearPiezas.creandoPieza == true && !scriptCrearPiezas.creandoPiezaArrastrando) {
				//	Step2
				//		Ocultar bocadillo
				//		Ocultar botones
				//		Mostrar fondo bocadillo 2
				//		Mostrar botón dejar viga
				//		Mostrar flecha con millones de direcciones
				//		Pausar tiempo
				//		Resumir tiempo -> step3 cuando lo sueltan
				
					Step2();
				} else {
					//habilitar los botones rotar y mover
					if (step == 2) {
						// On step 2 these are forced every frame, so only the move control shows.
						guiDejar.active = false;
						guiRotar.active = false;
						guiMover.active = true;
					}
					//	cuando la viga se haya movido, lanzar step3
					if (step == 2 && scriptCrearPiezas.ultimoCreado.transform.position != step2PosicionOri) { 
						// touchCount is checked first because GetTouch(0) throws when there are no
						// touches. The step advances only when the first touch ends after the beam
						// has left the position stored by Step2. Unity's Vector3 inequality is
						// approximate, so drift below its tolerance does not count as a move.
						if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) Step3();
					}
				
				//	Step3
				//		Ocultar botón dejar viga
				//		Ocultar flecha con millonos de direcciones
				//		Mostrar flecha rotacion 2 direcciones
				if (step == 3) {
					// These are separate ifs, not else-if. Once Step3 runs in this frame, this
					// block and the ones below are checked in the same frame, so several steps can
					// advance at once. Reordering the blocks changes that.
					guiDejar.active = false;
					guiRotar.active = true;
					guiMover.active = false;
				}
				//		Pausar tiempo
				//		Resumir tiempo -> step4 cuando lo sueltan
				if (step == 3 && scriptCrearPiezas.ultimoCreado.transform.rotation != step3RotacionOri) { 
					// This is the same check as step 2, but against the rotation stored by Step3.
					if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) {Step4();}
				}
				//	Step4
				//		Mostrar flecha con millonos de direcciones
				//		Mostrar flecha rotacion 2 direcciones
				//		Mostrar botones play y clear
				//		Step5 cuando la viga se deja
				
				if (step == 4 && scriptCrearPiezas.creandoPieza == false) {Step5();}
				
				//	Step5
				//		Ocultar fondo bocadillo 2
				//		Mostrar bocadillo
				//		Pausar tiempo
				//		Step6 cuando se pulse play
				if (step == 5 && scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0)) Step6();
				
				//	Step6
				//		Resumir tiempo
				//		Ocultar bocadillo
				//		Mostrar fondo bocadillo
				//		Step7 cuando caiga alguna pieza
				if (step == 6 && !scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0)) Step7();
				
				//	Step7 Resumir tiempo
				//		Ocultar fondo bocadillo
				//		Mostrar bocadillo
				//		Step8 cuando no quede ninguna pieza
				if (step == 7 && scriptCrearPiezas.objetosCreados.length == 0) Step8();
				
				//	Step8 Resumir tiempo
				//		Ocultar fondo bocadillo
				//		Mostrar bocadillo
				//		Mostrar boton clear
				//		Step9 cuando se pulse play
				if (step == 8 && !scriptCrearPiezas.SeleccionadoCualquierBotonBarra(2)) Step9();
				
				//	Step9
				//		Ocultar boton clear
				//		Ocultar bocadillo
				//		Mostrar fondo bocadillo 2
				//		Mostrar viga de nuevo
				//		Mostrar flecha con millones de direcciones
				//		Pausar tiempo
				//		Step10 cuando vuelvan a dejar la viga
				if (step == 9 && scriptCrearPiezas.SeleccionadoCualquierBotonBarra(1)) Step10();
				
				//	Step10
				//		Ocultar fondo bocadillo
				//		Mostrar bocadillo
				//		Step11 cuando la camara se mueva
				if (step == 10 && !scriptCamaraControl.MismaPosicion()) Step11();
				
				//	Step11
				//		Ocultar boton borrar
				//		Mostrar flecha sobre la pelota
				if (step == 11) {
					// WorldToScreenPoint gives pixels from the bottom-left corner, the same space
					// as pixelInset. This runs every frame on step 11, so the bubble follows the
					// ball. A ball at screen (200, 150) puts the inset corner at (190, 145).
					Vector3 posicionBola = scriptCrearPiezas.camaraPrincipal.WorldToScreenPoint(scriptCrearPiezas.bola.transform.position);
					GUITexture texLetrerto = (GUITexture)guiStep11.transform.Find("Bocadillo").GetComponent(typeof (GUITexture));
					// pixelInset is a Rect struct returned by copy, so it is read, changed and
					// assigned back. Setting a field on the property directly would not compile.
					var newRect = texLetrerto.pixelInset;
					newRect.x = posicionBola.x-10;
					texLetrerto.pixelInset = newRect;
					newRect = texLetrerto.pixelInset;
					newRect.y = posicionBola.y-5;
					texLetrerto.pixelInset = newRect;
				}
				//	Step12 cuando la camara no se haya movido y se toque algo
				if (step == 11 && scriptCamaraControl.MismaPosicion()) Step12();
				
				//	Step12
				//		Mostrar bocadillos cinco y seis
				//		Mostrar botones skip y do
				//		Mostrar Zona botones
				//		Lanzar = true cuando se pulse skip o do
				
			}
		}
		}

	}
	
	public void  Step1 () {
		step = 1;
		//mostrar botones
		guiBotonVigaHorizontal.active = true;
		guiBotonVigaVertical.active = true;
		numPiezas.active = true;
		numPiezas.SetActiveRecursively(true);
		//cambiar textura bocadillo
		guiStep1.SetActiveRecursively(true);
	}
	
	public void  Step2 () {
		// Each StepN sets step, hides the previous bubble and shows its own, so only one stepN
		// object is active at a time.
		step = 2;
		guiStep1.SetActiveRecursively(false);
		//ocultar botones
		guiBotonVigaHorizontal.active = false;
		guiBotonVigaVertical.active = false;
		numPiezas.active = false;
		numPiezas.SetActiveRecursively(false);
		//bloquear botones dejar, rotar y mover
		guiDejar.active = false;
		guiRotar.active = false;
		//mostrar fondo bocadillo 2
		//mostrar boton dejar viga
		//mostrar flecha con millones de direcciones
		guiStep2.SetActiveRecursively(true);
		//colocar globo sobre viga
		Vector3 posicionBarra = scriptCrearPiezas.camaraPrincipal.WorldToScreenPoint(scriptCrearPiezas.ultimoCreado.transform.position);
		GUITexture texLetrerto;
		texLetrerto = (GUITexture)guiStep2.transform.Find("Bocadillo").GetComponent(typeof (GUITexture));
		var newRect = texLetrerto.pixelInset;
		// The bubble is placed once when step 2 starts, so it stays where the beam was. A beam at
		// screen (100, 200) puts the bubble corner at (150, 245).
		newRect.x = posicionBarra.x+50;
		texLetrerto.pixelInset = newRect;
		newRect = texLetrerto.pixelInset;
		newRect.y = posicionBarra.y+45;
		texLetrerto.pixelInset = newRect;
		// This is the baseline for the move check on step 2. It is taken here, after the beam
		// exists, so the beam only counts as moved once it leaves this spot.
		step2PosicionOri = scriptCrearPiezas.ultimoCreado.transform.position;
	}
	
	public void  Step3 () {
		step = 3;
		//ocultar bocadillo 2
		guiStep2.SetActiveRecursively(false);
		//ocultar boton dejar viga
		guiDejar.active = false;
		//ocultar flecha con millones de direcciones
		guiRotar.active = true;
		guiMover.active = false;
		//mostrar bocadillo 3
		guiStep3.SetActiveRecursively(true);
		//colocar globo sobre viga
		Vector3 posicionBarra = scriptCrearPiezas.camaraPrincipal.WorldToScreenPoint(scriptCrearPiezas.ultimoCreado.transform.position);
		GUITexture texLetrerto;
		texLetrerto = (GUITexture)guiStep3.transform.Find("Bocadillo").GetComponent(typeof (GUITexture));
		var newRect = texLetrerto.pixelInset;
		newRect.x = posicionBarra.x-20;
		texLetrerto.pixelInset = newRect;
		newRect = texLetrerto.pixelInset;
		newRect.y = posicionBarra.y+35;
		texLetrerto.pixelInset = newRect;
		// This is the baseline for the rotate check on step 3.
		step3RotacionOri = scriptCrearPiezas.ultimoCreado.transform.rotation;
	}
	
	public void  Step4 () {
		step = 4;
		//ocultar bocadillo 3
		guiStep3.SetActiveRecursively(false);
		//mostrar boton dejar viga
		guiDejar.active = true;
		//mostrar flecha con millones de direcciones
		//mostrar flecha rotacion
		guiRotar.active = true;
		guiMover.active = true;
		//mostrar bocadillo 4
		guiStep4.SetActiveRecursively(true);
		//colocar globo sobre viga
		Vector3 posicionBarra = scriptCrearPiezas.camaraPrincipal.WorldToScreenPoint(scriptCrearPiezas.ultimoCreado.transform.position);
		GUITexture texLetrerto;
		texLetrerto = (GUITexture)guiStep4.transform.Find("Bocadillo").GetComponent(typeof (GUITexture));
		var newRect = texLetrerto.pixelInset;
		newRect.x = posicionBarra.x-120;
		texLetrerto.pixelInset = newRect;
		newRect = texLetrerto.pixelInset;
		newRect.y = posicionBarra.y+35;
		texLetrerto.pixelInset = newRect;
	}
	
	public void  Step5 () {
		step = 5;
		//mostrar boton play y clear
		guiBotonPlay.active = true;
		///ocultar bocadillo 4
		guiStep4.SetActiveRecursively(false);
		//mostrar bocadillo 5
		guiStep5.SetActiveRecursively(true);
	}
	
	public void  Step6 () {
		step = 6;
		///ocultar bocadillo 5
		guiStep5.SetActiveRecursively(false);
		//mostrar bocadillo 6
		guiStep6.SetActiveRecursively(true);
	}
	
	public void  Step7 () {
		step = 7;
		//ocultar boton play
		guiBotonPlay.active = false;
		//mostrar boton borrar
		guiBotonBorrar.active = true;
		///ocultar bocadillo 6
		guiStep6.SetActiveRecursively(false);
		//mostrar bocadillo 7
		guiStep7.SetActiveRecursively(true);
	}
	
	public void  Step8 () {
		step = 8;
		///ocultar bocadillo 7
		guiStep7.SetActiveRecursively(false);
		//mostrar bocadillo 8
		guiStep8.SetActiveRecursively(true);
	}
	
	public void  Step9 () {
		step = 9;
		//mostrar boton clear
		guiBotonClear.active = true;
		//ocultar boton borrar
		guiBotonBorrar.active = false;
		///ocultar bocadillo 8
		guiStep8.SetActiveRecursively(false);
		//mostrar bocadillo 9
		guiStep9.SetActiveRecursively(true);
	}
	
	public void  Step10 () {
		step = 10;
		//ocultar boton borrar
		guiBotonBorrar.active = false;
		///ocultar bocadillo 9
		guiStep9.SetActiveRecursively(false);
		//mostrar bocadillo 10
		guiStep10.SetActiveRecursively(true);
	}
	
	public void  Step11 () {
		step = 11;
		//ocultar bocadillo 10
		guiStep10.SetActiveRecursively(false);
		//mostrar bocadillo 11
		guiStep11.SetActiveRecursively(true);
	}
	
	public void  Step12 () {
		step = 12;
		//ocultar bocadillo 11
		guiStep11.SetActiveRecursively(false);
		//mostrar bocadillo 12
		guiStep12.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// This clears lanzar so LateUpdate stops driving the tutorial, then restores the buttons and
	/// the timer. Unlike the skip branch, it leaves this object active.
	/// </summary>
	public void  ReiniciarBotones () {
		//activar botones
		lanzar = false;
		guiBotonBorrar.active = true;
		guiBotonClear.active = true;
		guiBotonPlay.active = true;
		guiBotonVigaHorizontal.active = true;
		guiBotonVigaVertical.active = true;
		guiStep12.SetActiveRecursively(false);
		scriptTimer.parar = false;
		numPiezas.active = true;
		numPiezas.SetActiveRecursively(true);
	}
}
