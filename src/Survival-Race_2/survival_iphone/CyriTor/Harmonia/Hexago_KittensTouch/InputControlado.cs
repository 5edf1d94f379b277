/*
 * Plays a scripted tutorial by feeding fake touches into the input manager and moving an on-screen
 * hand texture to where each touch lands. Update starts a new Ordenes coroutine every frame.
 * Ordenes reads the fases array: a step whose flag is 1 shows its tips and then starts a FaseN
 * coroutine, and that coroutine sets the next step's flag when it ends. Taps are built from
 * SimpleTouchManoTouch (Began) followed by SoltarTouch (Ended), and drags come from
 * MovimientoTouch, which is called once per frame. The object shows the pause menu and destroys
 * itself when terminar and terminarInterno are both true, or at once through Skip.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class InputControlado : MonoBehaviour
{
    /// <summary>
    /// Target of every simulated touch. While the hand drives input, its controlado flag is true,
    /// and the ending sequence and Skip set it back to false.
    /// </summary>
    public InputManager inputManager;
    public CrearPiezas_Iphone scriptIphone;
    public GameObject numPiezas;
    public GameObject skip;
    public GameObject menuPausar;
    public Tiempo timer;
    public GameObject guiBotonPlay;
    public GameObject guiBotonClear;
    public GameObject guiBotonBorrar;
    public GameObject guiBotonVigaHorizontal;
    public GameObject guiBotonVigaVertical;
    public Texture mano;
    public Texture manoTouch;
    public Texture manoTouchContinuo;
    public Texture manoTouchVigaHorizontal;
    public Texture manoTouchVigaVertical;
    public Texture manoTouchBorrar;
    public Texture manoTouchAceptar;
    public GameObject tutorialBotonSkip;
    public GameObject tutorialInicio;
    public Texture tutorialFinal;
    public Texture tutorialFinal_es;
    public Texture tutorialFinal_fr;
    public Texture[] consejos;
    public GUITexture textoConsejo;
    public Texture[] consejos_es;
    public Texture[] consejos_fr;
    /// <summary>
    /// Step flags indexed 0 to 6. A value of 1 means the step's tips are pending, 2 and up are
    /// sub-steps, and 0 means idle. Ordenes sets a flag to 0 before its first yield so the copy
    /// started on the next frame does not replay the same step.
    /// </summary>
    public int[] fases;
    /// <summary>
    /// start, end and seconds describe the current drag: MovimientoTouch moves from start to end
    /// over 3 seconds, counted from the Time.time stored in seconds.
    /// </summary>
    public Vector2 start;
    public Vector2 end;
    public float seconds;
    /// <summary>
    /// Update finishes the tutorial only when this and terminarInterno are both true.
    /// </summary>
    public bool terminar;
    public bool empieza = true;
    bool inicializa;
    public bool terminarInterno;

	public 	virtual 	void 	Start ()
	{
		// The game timer stays stopped during the tutorial, and both the finish path in Update and
		// Skip restart it.
		timer.parar = true;
		// English, and any language other than Spanish or French, keeps the tip textures assigned
		// in the inspector.
		if(Application.systemLanguage == SystemLanguage.English) return;
		if(Application.systemLanguage == SystemLanguage.Spanish)
		{
			consejos = consejos_es;
			tutorialFinal = tutorialFinal_es;
		}
		else
			if(Application.systemLanguage == SystemLanguage.French)
		        {
			        consejos = consejos_fr;
			        tutorialFinal = tutorialFinal_fr;
		        }
	}
	
	

	public 	virtual 	void 	Awake ()
	{
		// Keeps the texture set on the GUITexture as the default hand image.
		mano = guiTexture.texture;
	}
	
	

	public 	virtual 	void 	Update ()
	{
		// terminarInterno is set at the end of the last step in Ordenes.
		if(terminarInterno && terminar)
		{
			guiTexture.enabled = false;
			timer.parar = false;
			menuPausar.active = true;
			// Destroy takes effect at the end of the frame, so the StartCoroutine below still runs
			// once more.
			Destroy(transform.gameObject);
		}
		// Because a new coroutine starts every frame, branches with no yield, such as the drag
		// sub-steps, advance exactly once per frame.
		StartCoroutine(Ordenes());
	}

/****************************
    ORDENES
*****************************/
	
	public 	virtual 	IEnumerator 	Ordenes ()
	{
		// Nothing runs while empieza is false.
		if(!empieza) yield break;	
		// fases[1], fases[2] and fases[3] each start their own if chain. A coroutine that sets the
		// next flag to 1 after its yields falls straight into that next check and takes the step
		// itself.
		if(fases[0] == 1)
		{
			fases[0] = 0;
			textoConsejo.texture = consejos[0];
			yield return new WaitForSeconds(3);
			
			textoConsejo.texture = consejos[1];
			yield return new WaitForSeconds(2);
			
			StartCoroutine(Fase1());
		}
		else
			if(fases[1] == 1)
			{
				fases[1] = 0;
				yield return new WaitForSeconds(1);
				textoConsejo.texture = consejos[2];
				yield return new WaitForSeconds(3);
				// Taps the horizontal beam button at (790,30), waits, and then switches to the
				// dragging hand image.
				SimpleTouchManoTouch(new Vector2(790,30), manoTouchVigaHorizontal);//Pulso viga horizontal
				yield return new WaitForSeconds(1.5f);
				guiTexture.texture = manoTouchContinuo;
			
				// Drag from the button to (520,300). Setting fases[1] to 2 makes later Ordenes
				// calls run MovimientoTouch each frame.
				start = new Vector2(790,30);
				end = new Vector2(520,300);
		
				seconds = Time.time;
				fases[1] = 2;
			}
		else
			if(fases[1] == 2)
			{
				MovimientoTouch();
				// The drag ends when the inset equals end minus the (50,10) offset that
				// MovimientoTouch applies. This exact match works because Vector2.Lerp clamps t at
				// 1 once 3 seconds have passed, leaving the position at exactly end.
				if((end.x-50 == guiTexture.pixelInset.x) && (end.y-10 == guiTexture.pixelInset.y))
				{
					SoltarTouch();
					fases[1] = 3;
				}
			}
		else
			if(fases[1] == 3)
			{
				fases[1] = 0;
				yield return new WaitForSeconds(1.5f);
				// A tap at (340,500) is held for 0.05 s and then released. A second SoltarTouch
				// follows once the hand is hidden.
				SimpleTouchManoTouch(new Vector2(340,500), manoTouchAceptar);//Pulso aceptar
				yield return new WaitForSeconds(0.05f);
				SoltarTouch();
				
				yield return new WaitForSeconds(1.5f);
				guiTexture.enabled = false;
				SoltarTouch();
				// Hands over to the fases[2] step, which this same coroutine reaches next.
				fases[2] = 1;
			}

			if(fases[2] == 1)
			{
				fases[2] = 0;
				textoConsejo.texture = consejos[2];
				yield return new WaitForSeconds(3);
				
				textoConsejo.texture = consejos[3];
				yield return new WaitForSeconds(2);
				
				// Fase2 ends by setting fases[2] to 2 with a drag from (760,400) to (760,460). The
				// next branch then runs that drag frame by frame.
				StartCoroutine(Fase2());
			}
		else
			if(fases[2] == 2)
			{
				MovimientoTouch();
				if((end.x-50 == guiTexture.pixelInset.x) && (end.y-10 == guiTexture.pixelInset.y))
				{
					SoltarTouch();
					fases[2] = 3;
				}
			}
		else
			if(fases[2] == 3)
			{
				fases[2] = 0;
				yield return new WaitForSeconds(1.5f);
				SimpleTouchManoTouch(new Vector2(340,500), manoTouchAceptar);//Pulso aceptar
				yield return new WaitForSeconds(0.05f);
				SoltarTouch();
				
				yield return new WaitForSeconds(1.5f);
				guiTexture.enabled = false;
				SoltarTouch();
				fases[3] = 1;
			}

			if(fases[3] == 1)
			{
				fases[3] = 0;
				// This step uses tips 7 and 8. Tips 9 and 10 are shown inside Fase3.
				textoConsejo.texture = consejos[7];
				yield return new WaitForSeconds(2.5f);
				
				textoConsejo.texture = consejos[8];
				yield return new WaitForSeconds(2.5f);
				
				StartCoroutine(Fase3());
			}
		else
			if(fases[3] == 2)
			{
				// Instead of a drag, this sub-step holds a touch at (760,350) for 1.7 s, switching
				// the phase from Began to Stationary right away.
				fases[3] = 0;
				yield return new WaitForSeconds(1.5f);
				guiTexture.enabled = true;
				SimpleTouchManoTouch(new Vector2(760,350), manoTouchContinuo);
				inputManager.ChangeStatePC(InputPhase.Stationary);
				yield return new WaitForSeconds(1.7f);
				SoltarTouch();
				guiTexture.enabled = false;
				fases[3] = 3;
			}
		else
			if(fases[3] == 3)
			{
				fases[3] = 0;
				yield return new WaitForSeconds(1.5f);
				SimpleTouchManoTouch(new Vector2(340,500), manoTouchAceptar);//Pulso aceptar
				yield return new WaitForSeconds(0.05f);
				SoltarTouch();
				
				yield return new WaitForSeconds(1.5f);
				guiTexture.enabled = false;
				SoltarTouch();
				fases[4] = 1;
			}

			if(fases[4] == 1)
			{
				fases[4] = 0;
				textoConsejo.texture = consejos[11];
				yield return new WaitForSeconds(2.5f);
				
				textoConsejo.texture = consejos[12];
				yield return new WaitForSeconds(2.5f);
				
				// Fase4 ends by setting fases[5] to 1. The fases[4] flag is already 0 at that
				// point, so the else branch below can run.
				StartCoroutine(Fase4());
			}
		else
			if(fases[5] == 1)
			{
				fases[5] = 0;
				textoConsejo.texture = consejos[14];
				yield return new WaitForSeconds(2.5f);
							
				textoConsejo.texture = consejos[15];
				yield return new WaitForSeconds(2.5f);
				
				StartCoroutine(Fase5());
			}
		else
			if(fases[6] == 1)
			{
				// fases[6] runs 1, then 2, 3 and 4. Step 1 shows tips and hides the hand. Steps 2,
				// 3 and 4 each take one frame: release, then a tap at (40,30), then the final
				// sequence.
				fases[6] = 0;
				textoConsejo.texture = consejos[16];
				yield return new WaitForSeconds(2.5f);
							
				textoConsejo.texture = consejos[17];
				yield return new WaitForSeconds(2);
			
				guiTexture.enabled = false;
				fases[6] = 2;
			}
		else
			if(fases[6] == 2)
			{
				fases[6] = 0;
				SoltarTouch();
				fases[6] = 3;
			}
			else
				if(fases[6] == 3)
				{
					guiTexture.enabled = true;
					SoltarTouch();
					SimpleTouchManoTouch(new Vector2(40,30), manoTouch);
					fases[6] = 4;
				}
				else
					if(fases[6] == 4)
					{
						SoltarTouch();
						fases[6] = 0;
						// Final sequence: clear the play button value, give input back to the
						// player and call Vivir on the ball's PersonajePrincipal. Then swap the
						// intro panel's texture to the localized ending image and show it.
						textoConsejo.texture = consejos[18];
						yield return new WaitForSeconds(1f);
						guiTexture.enabled = false;
						yield return new WaitForSeconds(3f);			
						scriptIphone.valoresBotonesGUI[0] = false;
						guiTexture.enabled = false;
					
						scriptIphone.GUI_Play.pulsada = false;
						inputManager.controlado = false;
						((PersonajePrincipal) scriptIphone.bola.GetComponent(typeof(PersonajePrincipal))).Vivir();	
						yield return new WaitForSeconds(1);
						SoltarTouch();
						tutorialInicio.guiTexture.texture = tutorialFinal;
						tutorialInicio.active = true;
						// Update ends the tutorial once terminar is also true.
						terminarInterno = true;
					}
				
			
	}

/***************************
    SELECCIONA VIGAS
****************************/
	
	public 	virtual 	IEnumerator 	Fase1 ()
	{
		// Each tap follows the same pattern: press for 0.05 s, release, wait 1.5 s, hide the hand
		// and release again, then wait 1.5 s before the next tap.
		SimpleTouchManoTouch(new Vector2(885,30), manoTouchVigaVertical);//Pulso viga vertical
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(520,200), manoTouch);//Pulso para hacer viga vertical
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(340,500), manoTouchAceptar);//Pulso aceptar
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		// Sends control back to Ordenes, starting the drag demonstration.
		fases[1] = 1;
	}

/***************************
    MOVER CAMARA
****************************/
	
	public 	virtual 	IEnumerator 	Fase2 ()
	{
		textoConsejo.texture = consejos[4];
		
		SimpleTouchManoTouch(new Vector2(885,30), manoTouchVigaVertical);//Pulso viga vertical
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(520,150), manoTouch);//Pulso para hacer viga vertical
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		textoConsejo.texture = consejos[5];
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(620,520), manoTouch);//Pulso para hacer viga vertical
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1);
		// Shows the hand with the dragging image ready for the drag that Ordenes runs under
		// fases[2] = 2.
		guiTexture.enabled = true;
		guiTexture.texture = manoTouchContinuo;
			
		fases[2] = 2;
		start = new Vector2(760,400);
		end = new Vector2(760,460);
		seconds = Time.time;
		textoConsejo.texture = consejos[6];
	}

/***************************
    MOVER CAMARA
****************************/
	
	public 	virtual 	IEnumerator 	Fase3 ()
	{
		SimpleTouchManoTouch(new Vector2(790,30), manoTouchVigaHorizontal);//Pulso viga horizontal
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(520,450), manoTouch);//Pulso para hacer viga horizontal
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		textoConsejo.texture = consejos[9];
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(520,520), manoTouch);//Pulso para hacer viga horizontal
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1);
		// The hand stays hidden until the fases[3] = 2 branch shows it again for the held touch.
		guiTexture.enabled = false;
		
		guiTexture.texture = manoTouchContinuo;
		
		textoConsejo.texture = consejos[10];
		fases[3] = 2;
	}

/***************************
    BORRAR
****************************/
	
	public 	virtual 	IEnumerator 	Fase4 ()
	{
		SimpleTouchManoTouch(new Vector2(230,30), manoTouchBorrar);//Pulso borrar
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		textoConsejo.texture = consejos[13];
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		SimpleTouchManoTouch(new Vector2(520,120), manoTouch);//Pulso para borrar viga horizontal
		yield return new WaitForSeconds(0.05f);
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		guiTexture.enabled = false;
		SoltarTouch();
		
		yield return new WaitForSeconds(1.5f);
		// The 1.5 s wait delays the start of the clear-all step.
		fases[5] = 1;
	}

/***************************
    BORRAR TODO
****************************/
	
	public 	virtual 	IEnumerator 	Fase5 ()
	{
		// Taps (150,30) twice about 0.12 s apart. The hand is briefly hidden between the two taps.
		guiTexture.enabled = true;
		SimpleTouchManoTouch(new Vector2(150,30), manoTouch);//Pulso borrar
		yield return new WaitForSeconds(0.02f);
		SoltarTouch();
		guiTexture.enabled = false;
		textoConsejo.texture = consejos[13];
		yield return new WaitForSeconds(0.1f);
		
		guiTexture.enabled = true;
		SimpleTouchManoTouch(new Vector2(150,30), manoTouch);//Pulso borrar
		yield return new WaitForSeconds(0.02f);
		SoltarTouch();
		
		yield return new WaitForSeconds(0.5f);
		guiTexture.enabled = false;
		
		fases[6] = 1;
	}

/***************************
    DETENER BOLA
****************************/
	
	public 	virtual 	IEnumerator 	Fase6 ()
	{
		guiTexture.enabled = true;
		SimpleTouchManoTouch(new Vector2(40,30), manoTouch);//Pulso detener
		yield return new WaitForSeconds(0.02f);
		SoltarTouch();
		yield return new WaitForSeconds(1.3f);
		guiTexture.enabled = false;
		yield return new WaitForSeconds(1.2f);
		
		// Sets fases[6] to 2, which the Ordenes chain handles as its release sub-step.
		fases[6] = 2;
	}

/*********************
    TOUCH
*********************/
	
	public 	virtual 	void 	MovimientoTouch ()
	{
		// t is the elapsed time divided by 3, so the drag takes 3 s. For example, 1.5 s into a
		// drag from (790,30) to (520,300), the position is (655,165) and the inset is (605,155).
		Vector2 position = Vector2.Lerp(start,end,(Time.time-seconds)/3);
		Rect inset = guiTexture.pixelInset;
		inset.x = position.x-50;
		inset.y = position.y-10;
		guiTexture.pixelInset = inset;
		// The previous position is moved forward first, so the phase is Moved when the position
		// changed since the last frame and Stationary once the drag has reached end. deltaPosition
		// is the per-frame step.
		inputManager.posicionActualAnteriorTouch = inputManager.posicionActualTouch;
		inputManager.posicionActualTouch = position;
		if(inputManager.posicionActualAnteriorTouch != inputManager.posicionActualTouch) inputManager.ChangeStatePC(InputPhase.Moved); else inputManager.ChangeStatePC(InputPhase.Stationary);
		inputManager.deltaPosition = inputManager.posicionActualTouch - inputManager.posicionActualAnteriorTouch;
	}

/*********************
    TOUCH
*********************/
	
	public 	virtual 	void 	SimpleTouchManoTouch (Vector2 posicion, Texture mano)
	{
		// The mano parameter hides the mano field within this method.
		inputManager.controlado = true;//la mano retiene el input hasta que el final o el skip lo devuelven
		// Each simulated touch raises numeroTouch by one. Skip copies this count into
		// numeroTouchTocoGUI.
		inputManager.numeroTouch = inputManager.numeroTouch +1;
		inputManager.posicionInicialTouch = posicion;
		inputManager.posicionActualTouch = posicion;
		// Previous and current position are set equal, so a drag that starts here begins with no
		// jump.
		inputManager.posicionActualAnteriorTouch = inputManager.posicionActualTouch;
		inputManager.pulsado = true;
		// The touched object is identified before the phase becomes Began.
		inputManager.IdentificaObjetoPulsado(posicion);
		inputManager.ChangeStatePC(InputPhase.Began);
		guiTexture.enabled = true;
		guiTexture.texture = mano;
		// The hand image is drawn 50 pixels left of and 10 pixels below the touch point.
		// MovimientoTouch and the drag-end checks use the same offset.
		Rect inset = guiTexture.pixelInset;
		inset.x = posicion.x-50;
		inset.y = posicion.y-10;
		guiTexture.pixelInset = inset;
	}

/*********************
    TOUCH
*********************/
	
	public 	virtual 	void 	SoltarTouch ()
	{
		// Clears the pressed state and the touched object after the Ended phase is set.
		inputManager.ChangeStatePC(InputPhase.Ended);
		inputManager.pulsado = false;
		inputManager.objetoPulsado = null;
	}

/*********************
    BOTON SKIP
*********************/
	
	public 	virtual 	IEnumerator 	Skip ()
	{
		//El empate cuando se pulsa el skip en el tutorial
		inputManager.numeroTouchTocoGUI = inputManager.numeroTouch;
		//Reseteo,ver si no habia nada en creacion
		if(scriptIphone.creandoPieza)
		{
			// A piece that is still being created is deleted, with button refresh frozen until the
			// clear below has run.
			scriptIphone.ResetearEstadoBotones();
			scriptIphone.congelarRefrescoBotones=true;
			scriptIphone.BorrarPieza(scriptIphone.ultimoCreado);
			scriptIphone.creandoPieza=false;
			scriptIphone.creandoPiezaArrastrando=false;
		}
		
		//Reseteo cualquier estado pulsado de la bola
		scriptIphone.ResetearEstadoBotones();
		
		//Hago como si estubiera pulsando el clean
		scriptIphone.valoresBotonesGUI[1] = true;
		// EliminarTodo runs with the clear button value set to true, as if the player had pressed
		// clear.
		scriptIphone.EliminarTodo();
		scriptIphone.valoresBotonesGUI[1] = false;
		
		scriptIphone.congelarRefrescoBotones=false;
		timer.parar = false;
		guiBotonBorrar.active = true;
		guiBotonClear.active = true;
		guiBotonPlay.active = true;
		guiBotonVigaHorizontal.active = true;
		guiBotonVigaVertical.active = true;
		inputManager.controlado = false;
		// After a 0.1 s wait, the pause menu is shown and the tutorial object is destroyed, which
		// also stops its running coroutines.
		yield return new WaitForSeconds(0.1f);
		menuPausar.active = true;//show the pause menu
		Destroy(transform.gameObject);
	}
}
