/*
 * Pans the camera once from the right limit to the left limit as an intro, keeping input locked
 * and the level timer stopped until it ends. After that the player can drag the camera sideways
 * within the limits or snap it back with a double touch. Update starts Intro every frame, and
 * LateUpdate ignores input until the intro clears input.controlado.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class CamaraControl : MonoBehaviour {
	
	public GUI_seleccionpieza GUI_seleccionpieza1;
	public GUI_seleccionpieza GUI_seleccionpieza2;
	public GUI_seleccionpieza GUI_seleccionpieza3;
	public GUI_seleccionpieza GUI_seleccionpieza4;
	public GUI_seleccionpieza GUI_seleccionpieza5;
	public GUI_seleccionpieza GUI_seleccionpieza6;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public Camera camara;
	public float MaxIzq_X = -1;
	public float MaxDer_X = 9;
	public float MaxUp_Y = 9;
	public float MaxDown_Y = 1;
	public float RestaXiPad;
	public float TiempoDobleClick;
	public GUIText debugText;
	public Touch touchMoviendose;
	public float speed = 0.05F;
	public float dobleClickDelay = 0.2F;
	public Vector2 originalPosition;
	public float zoomNormal = 49.5f;
	public float zoomCercano = 35f;//De 35 a 90 completo
	public float zoomLejano = 75f;
	public int estadoZoom=0;//Estado del zoom de la cámara 0==por defecto, 1==cercano, 2==lejano;
	private Vector3 positionInicialTouch1;
	private Vector3 positionInicialTouch2;
	private GameObject cursorMoverPantalla;
	private Texture texturaBorrar;
	private Texture texturarMoverCamara;
	public InputManager input;
	public bool congelarArrastrarCamara = false;

	/// <summary>
	/// On a 1024x768 screen, sets orthographic size 17, pulls both horizontal limits in by
	/// RestaXiPad, and parks the camera and its reset point at the new left limit.
	/// </summary>
	void Awake()
	{
		if(Screen.width == 1024 && Screen.height == 768)
		{
			Camera.main.camera.orthographicSize = 17;
			MaxDer_X -= RestaXiPad;
			MaxIzq_X += RestaXiPad;
			Vector3 posicionCamara = Camera.main.camera.transform.position;
			posicionCamara.x = MaxIzq_X;
			Camera.main.camera.transform.position = posicionCamara;
			originalPosition.x = MaxIzq_X;
		}
	}
	private bool introHecha = false;
	private bool acelerarIntro = false;
	private Vector3 posicionInicial;
	private Vector3 posicionFinal;
	private float timeInicio;
	private float timeInicioRetroceso;
	private float recorrerTiempo;
	
	void Start()
	{
		input = (InputManager) GameObject.Find("_Juego").GetComponent(typeof(InputManager));
		
		posicionFinal = transform.position;
		posicionFinal.x = MaxDer_X;
		transform.position = posicionFinal;
		posicionInicial = posicionFinal;
		posicionInicial.x = MaxIzq_X;
		// Pan duration in seconds, at least 1: with the defaults -1 and 9, (1 + 9) / 10 = 1
		// second.
		recorrerTiempo = (Mathf.Abs(MaxIzq_X)+Mathf.Abs(MaxDer_X))/10;
		if(recorrerTiempo < 1)
			recorrerTiempo = 1;
		
		input.controlado = true;
		
		// With equal limits there is nothing to pan, so the one-second delay is skipped.
		if(MaxIzq_X == MaxDer_X)//Si es la gallina
			delay = false;
		
		scriptCrearPiezas.scriptConfigEscenario.scriptTimer.parar = true;
		timeInicio = Time.time;
	}
	
	/// <summary>
	/// Restores x and y to originalPosition and leaves z unchanged.
	/// </summary>
	public virtual void DobleClick()
	{
		Vector3 posicion = transform.position;
		posicion.x = originalPosition.x;
		transform.position = posicion;
		posicion = transform.position;
		posicion.y = originalPosition.y;
		transform.position = posicion;
	}
	public virtual bool MismaPosicion()
	{		
		return transform.position.x==originalPosition.x && transform.position.y==originalPosition.y;
	}
	/// <summary>
	/// A new Intro coroutine starts every frame, so several can be waiting at once during the
	/// delay.
	/// </summary>
	public virtual void Update()
	{
		StartCoroutine(Intro());
	}
	private bool delay = true;
	public virtual IEnumerator Intro()
	{
		if(delay)
		{
			// Each call during the delay moves the start time forward, so the pan's clock starts
			// about when the delay ends.
			timeInicio = Time.time;
			
			if(input.privatePulsado && !acelerarIntro)
			{
				recorrerTiempo /= 3;
				acelerarIntro = true;
				posicionFinal = transform.position;
				timeInicioRetroceso = Time.time - timeInicio;
			}
			yield return new WaitForSeconds(1f);
			delay = false;
		}
		if(!introHecha && !delay)
		{
			if(input.privatePulsado && !acelerarIntro)
			{
				// Here speeding up needs |MaxIzq_X| + x of at least 20. The current position
				// becomes the new start, and the elapsed time is stored so the factor restarts at
				// 0. For example, recorrerTiempo 3 pressed after 1.5 s leaves a 1 s pan.
				if(Mathf.Abs(MaxIzq_X) + transform.position.x >= 20)
				{
					recorrerTiempo /= 3;
					acelerarIntro = true;
					posicionFinal = transform.position;
					timeInicioRetroceso = Time.time - timeInicio;
				}
			}
			
			if(MaxIzq_X==MaxDer_X)
			{
				introHecha = true;
				input.controlado = false;
				scriptCrearPiezas.scriptConfigEscenario.scriptTimer.parar = false;
			}else
			{	
				if(!acelerarIntro)
				transform.position = Vector2.Lerp(posicionFinal,posicionInicial, (Time.time - timeInicio)/recorrerTiempo);
				else
				transform.position = Vector2.Lerp(posicionFinal,posicionInicial, (Time.time-timeInicio-timeInicioRetroceso)/recorrerTiempo);
				
				// Assigning a Vector2 to position sets z to 0, so z is restored from the start
				// position.
				Vector3 posicion = transform.position;
				posicion.z = posicionFinal.z;
				transform.position = posicion;
				
				// Once the factor reaches 1, input is handed back and the timer restarts.
				if((Time.time-timeInicio-timeInicioRetroceso)/recorrerTiempo >= 1)
				{
					introHecha = true;
					input.controlado = false;
					scriptCrearPiezas.scriptConfigEscenario.scriptTimer.parar = false;
					yield break;
				}
			}
		}
	}
    public virtual void LateUpdate()
	{
		if(input.controlado)
			return;
		
		if(scriptCrearPiezas.SeleccionadoCualquierBotonBarra(0))//Si se ha pulsado el botón del timer, no permitimos ningun otro evento
			return;
		
		
		if(scriptCrearPiezas.SeleccionadoCualquierBotonBarra(2))
		{
			return;
		}
		
		if(!congelarArrastrarCamara && !scriptCrearPiezas.creandoPieza && NoHayPiezaSeleccionada() && input.doubleTouch)
		{
			DobleClick();
		}
		
		else if(!congelarArrastrarCamara && !scriptCrearPiezas.creandoPieza && scriptCrearPiezas.input.pulsado && scriptCrearPiezas.input.inputPhase == InputPhase.Moved && NoHayPiezaSeleccionada())
		{
			Vector2 deltaPosition = scriptCrearPiezas.input.deltaPosition;
			// Moves against the finger: a 20-pixel drag right at speed 0.05 moves the camera 1
			// unit left. Both axes are then clamped to the limits.
			transform.Translate(- deltaPosition.x * speed, 0, 0);
			
			Vector3 posicion = transform.position;
			if(posicion.y > MaxUp_Y)
				posicion.y = MaxUp_Y;
			if(posicion.y < MaxDown_Y)
				posicion.y = MaxDown_Y;
			if(posicion.x < MaxIzq_X)
				posicion.x = MaxIzq_X;
			if(posicion.x > MaxDer_X)
				posicion.x = MaxDer_X;
			transform.position = posicion;
		}
		
	}
	
	/// <summary>
	/// True when SeleccionadoAlgunBotonHerramientas(-1) is false and no piece is being created.
	/// </summary>
	public virtual bool NoHayPiezaSeleccionada()
	{
		return !scriptCrearPiezas.SeleccionadoAlgunBotonHerramientas(-1) && !scriptCrearPiezas.creandoPieza;
	}
}
