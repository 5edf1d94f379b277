/*
 * Turns the left mouse button into a touch-like input state that other scripts can read.
 * LateUpdate calls PlataformaPCyMACiPhone each frame unless controlado is set. That method follows
 * each press through Began, Moved or Stationary, and Ended. It stores the start, current and
 * previous positions, how long the button has been held, and whether this press counts as a double
 * touch. On each press it raycasts from the press point into the scene and stores the object that
 * was hit.
 */
using UnityEngine;

[System.Serializable]
public class InputManager : MonoBehaviour
{
	
	
	public Vector2 posicionInicialTouch;
	public Vector2 posicionActualTouch;
	public Vector2 posicionActualAnteriorTouch;
	public Vector2 deltaPosition;
	public bool pulsado=false;
	public bool privatePulsado=false;
	public GameObject objetoPulsado;
	public GameObject ultimoObjetoPulsado;
	public bool PC_Mac=true;
	public InputPhase inputPhase;
	[System.NonSerialized]
	public static int[] globalData = new int[3];
	public int numeroTouch;
	public int numeroTouchTocoGUI=0;
	public bool controlado=false;	
	private float  tiempoInicioPulsado;
	public float tiempoPulsado;
	public float anteriorTiempoPulsado;
	public float sensibilidadDoubleTouch=0.25f;
	public bool doubleTouch;
	public void Awake(){
		Screen.SetResolution(960,640,true);
	}
	public void Start()
	{
		PC_Mac=Application.platform!=RuntimePlatform.IPhonePlayer && Application.platform!=RuntimePlatform.Android;
	}

	/// <summary>
	/// This runs in LateUpdate, so other scripts' Update calls this frame still see the previous
	/// frame's input state.
	/// </summary>
	public void LateUpdate()
	{
	    
		Screen.SetResolution(960,640,true);;
	    if (Input.GetKeyDown(KeyCode.Escape)) 
	        Application.Quit();
		// When controlado is true, positions and phases are frozen and only privatePulsado is kept
		// up to date.
		if (controlado==false){
		PlataformaPCyMACiPhone();	
		
		} else {
		if (Input.GetMouseButton(0) && pulsado==false){//PC/Mac
		privatePulsado=true;
		} else {
		// If the button is held and a press was already being tracked, privatePulsado is left as
		// it was.
		if (Input.GetMouseButton(0)) return;
		privatePulsado=false;
		}
		}
		
	}
	
	public bool ActualTouchDiferenteGUI()
	{
		return  numeroTouch!=numeroTouchTocoGUI;
	}

	public void PlataformaPCyMACiPhone()
	{
		if (Input.GetMouseButton(0) && pulsado==false){//PC/Mac
			
		// The count is checked before it is incremented, so the first two presses never count as a
		// double touch. For example, with presses at 3.0 s and 3.2 s, a third press starting
		// within 0.25 s of the previous one sets doubleTouch.
		if (numeroTouch>1 && Time.time-tiempoInicioPulsado<sensibilidadDoubleTouch)  doubleTouch=true;
		else doubleTouch=false;
	
		tiempoInicioPulsado=Time.time;
			numeroTouch++;						
			posicionInicialTouch=Input.mousePosition;
			posicionActualTouch=Input.mousePosition;			
			posicionActualAnteriorTouch=posicionActualTouch;										
			pulsado=true;			
			// Input.mousePosition is a Vector3, so this call uses the overload that casts from
			// posicionInicialTouch.
			IdentificaObjetoPulsado(Input.mousePosition);
			ChangeStatePC(InputPhase.Began);
			
			} else if (Input.GetMouseButton(0)){//PC/Mac
				posicionActualAnteriorTouch=posicionActualTouch;				
				posicionActualTouch=Input.mousePosition;			
				if (posicionActualAnteriorTouch!=posicionActualTouch)
				ChangeStatePC(InputPhase.Moved);
				else
				ChangeStatePC(InputPhase.Stationary);						
				// A held time is only measured once a press start time other than zero has been
				// recorded.
				if (tiempoInicioPulsado!=0) tiempoPulsado=Time.time-tiempoInicioPulsado;
				deltaPosition=posicionActualTouch-posicionActualAnteriorTouch;				
			} else {
				ChangeStatePC(InputPhase.Ended);				
				pulsado=false;
				objetoPulsado=null;
			doubleTouch=false;					
			}									
	}

	public void IdentificaObjetoPulsado(Vector3 posicion)
	{
		Ray ray=Camera.main.ScreenPointToRay (posicionInicialTouch);	
		RaycastHit hit=new RaycastHit();
	if (Physics.Raycast (ray,out hit)){
		ultimoObjetoPulsado=hit.transform.gameObject;	
		objetoPulsado=hit.transform.gameObject;	
		
		} else objetoPulsado=null;		
	}

	public void IdentificaObjetoPulsado(Vector2 posicion)
	{
		Ray ray=Camera.main.ScreenPointToRay (posicion);	
		RaycastHit hit=new RaycastHit();
	if (Physics.Raycast (ray,out hit)){
		ultimoObjetoPulsado=hit.transform.gameObject;	
		objetoPulsado=hit.transform.gameObject;	
		} else objetoPulsado=null;			
	}

	public Vector3 LanzarRayoScreenToWorld(Vector2 posicion)
	{
		// The depth -camera z places the point at world z 0 when the camera sits on the negative z
		// axis looking forward.
		return Camera.main.ScreenToWorldPoint(new Vector3(posicion.x,posicion.y,-Camera.main.transform.position.z));
	}
	/// <summary>
	/// TouchPhase.Canceled matches no branch, so inputPhase keeps its previous value.
	/// </summary>
	public void ChangeStateIphone(TouchPhase phase)
	{
		if(phase==TouchPhase.Began)
		inputPhase=InputPhase.Began;
		else
		if(phase==TouchPhase.Moved)
		inputPhase=InputPhase.Moved;
		else
		if(phase==TouchPhase.Stationary)
		inputPhase=InputPhase.Stationary;
		else
		if(phase==TouchPhase.Ended)
		inputPhase=InputPhase.Ended;			
	}

	public void ChangeStatePC(InputPhase phase)
	{
		inputPhase=phase;
	}
	public void OnApplicationQuit(){
		IABAndroid.stopBillingService();
	}
}
