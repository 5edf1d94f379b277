/*
 * Drives a two-ring gizmo for placing a new piece or adjusting an existing one. Each LateUpdate
 * reads touch state from InputManager and calls TrasladarPieza or RotarPieza on
 * CrearPiezas_Iphone. A touch on the outer ring picks a mode by its distance from the piece:
 * inside the inner ring it moves the piece, outside it rotates it, and that choice holds until the
 * touch number changes. A later touch that grabs no ring ends the session, which is applied on a
 * frame when valoresBotonesGUI[2] is false, restoring physics and hiding the gizmo.
 */
using UnityEngine;

[System.Serializable]
public class MenuPosicionar : MonoBehaviour
{	
	public GameObject ruedaExterna;
	public GameObject ruedaInterna;	
	private CamaraControl camaraScript;
	private CrearPiezas_Iphone juego;
	private InputManager input;
	private GameObject juegoGO;
	private bool ruedaInternaPulsada=false;
	/// <summary>
	/// Touch number now being handled; -1 means this creation session has had no touch yet, so its
	/// first touch never counts as a confirming touch.
	/// </summary>
	public int numPulsadoInput=-1;
	/// <summary>
	/// Mode locks: once a touch picks move or rotate, the other mode is blocked until a new touch
	/// number arrives.
	/// </summary>
	private bool congelarAccionEnMover=false;
	private bool congelarAccionEnGirar=false;
	private bool colocacionTipoArrastre=false;
	private bool crearPieza=false;
	public bool modificacion=false;
	public GameObject objetoModificar;
	

	private Texture oriTextureOverRuedaInterna;
	private Texture oritTextureOverRuedaExterna;
	
	public 	Texture textureOverRuedaInterna; 
	public 	Texture textureOverRuedaExterna;
	
	private Color colorRojo=new Color(0.85f,0.2f,0,1);
	private Color colorVerde=new Color(.4f,.7f,.1f,1);
	private Color colorStandard;

	public bool primerTouchCreacion=false;
	/// <summary>
	/// Touch number that opened the modification session; 0 means not started, and that opening
	/// touch can never end the session.
	/// </summary>
	public int primerTouchModificacion=0;
	public Vector3 posicionOriginalModi;
	public Quaternion rotacionOriginalModi;
	public bool terminarModificacion=false;
	public bool terminarCreacion=false;
	
	
	public void Start()
	{

		
		colorStandard=ruedaExterna.renderer.material.color;
		juegoGO=GameObject.Find("_Juego");
		juego=(CrearPiezas_Iphone)juegoGO.GetComponent(typeof(CrearPiezas_Iphone));
		input=(InputManager)juegoGO.GetComponent(typeof(InputManager));	
		camaraScript=(CamaraControl)Camera.main.gameObject.GetComponent(typeof(CamaraControl));
	}
	
	public void LateUpdate(){

		//prueba de color piza mal puesta
		if (!input.pulsado) {

		// Between touches the rings turn red when the piece overlaps something, except while an
		// object being modified still sits exactly where it started.
		if (juego.piezaColisionandoAlPonerla && this.HuboModificacionReal()){
			ruedaInterna.renderer.material.color=colorRojo;
			ruedaExterna.renderer.material.color=colorRojo;
			}else{
			ruedaInterna.renderer.material.color=colorStandard;
			ruedaExterna.renderer.material.color=colorStandard;
		}
	}

	
		if(modificacion==false && juego.creandoPieza==true && input.pulsado==true && juego.ultimoCreado!=null){

		// A new touch number clears both locks and resets the drag origin; every touch after the
		// first sets crearPieza, which is needed before placement can be confirmed.
		if (numPulsadoInput!= input.numeroTouch){
			if (numPulsadoInput!=-1)crearPieza=true;
			numPulsadoInput=input.numeroTouch;
			juego.originalPosPiezaTrasladar=new Vector3(-1,-1,-1);
			congelarAccionEnMover=false;
			congelarAccionEnGirar=false;
			ruedaInterna.renderer.material.color=colorStandard;
			ruedaExterna.renderer.material.color=colorStandard;
			}
		// Ignores the first creation touch if it began on the GUI and, unless drag placement is
		// on, the touch right after a GUI touch (a GUI touch numbered 4 makes touch 5 ignored).
		if ((!primerTouchCreacion && input.numeroTouchTocoGUI==numPulsadoInput) || (!colocacionTipoArrastre && input.numeroTouchTocoGUI+1==input.numeroTouch)) return;
		if (!primerTouchCreacion) primerTouchCreacion=true;
				// The distance is measured in XY only: with an inner ring x-scale of 4, a touch
				// 1.5 units from the piece moves it and one 2.5 units away rotates it.
				if(input.objetoPulsado==ruedaExterna && congelarAccionEnMover==false && congelarAccionEnGirar==false){		
				//traslación
				if (((Vector2)(juego.ultimoCreado.transform.position-input.LanzarRayoScreenToWorld(input.posicionActualTouch))).magnitude<ruedaInterna.transform.localScale.x/2){
					ruedaInternaPulsada=true;
					congelarAccionEnMover=true;
					ruedaInterna.renderer.material.color=colorVerde;
					ruedaExterna.renderer.material.color=colorStandard;
				} else {//rotación
				
				ruedaInternaPulsada=false;
				congelarAccionEnGirar=true;
				ruedaExterna.renderer.material.color=colorVerde;
				ruedaInterna.renderer.material.color=colorStandard;					
				}
				} else {
			
			// Placement is confirmed only on a later touch that grabs no ring while the piece
			// overlaps nothing; the drop itself happens in the terminarCreacion block below.
			if (congelarAccionEnMover==false && congelarAccionEnGirar==false && crearPieza==true && juego.piezaColisionandoAlPonerla==false)
			{
	
			terminarCreacion=true;
			juego.creandoPieza=false;
			juego.botonesOmitenCreandoPieza=true;			
			return;
			}
		}					
	   if (congelarAccionEnMover==true) juego.TrasladarPieza();
		if (congelarAccionEnGirar==true) juego.RotarPieza();		
	} else 
	if (modificacion == true && input.pulsado==true){
		if (terminarModificacion==false){
				// First frame of a modification: freezes camera dragging, starts in move mode and
				// saves the pose that HuboModificacionReal compares against.
				if (primerTouchModificacion==0){
						camaraScript.congelarArrastrarCamara=true;
						primerTouchModificacion=input.numeroTouch;
						ruedaInterna.renderer.material.color=colorVerde;
						ruedaExterna.renderer.material.color=colorStandard;
						congelarAccionEnMover=true;
						posicionOriginalModi=objetoModificar.transform.position;
						rotacionOriginalModi=objetoModificar.transform.rotation;
					((ObjetosEscenario)objetoModificar.GetComponent(typeof(ObjetosEscenario))).BloquearMaterialSinColision();			
				}
				if (this.HuboModificacionReal()) ((ObjetosEscenario)objetoModificar.GetComponent(typeof(ObjetosEscenario))).DesbloquearMaterialColision();
				if (numPulsadoInput!= input.numeroTouch)
			{
			numPulsadoInput=input.numeroTouch;
			juego.originalPosPiezaTrasladar=new Vector3(-1,-1,-1);
			congelarAccionEnMover=false;
			congelarAccionEnGirar=false;
			}
				if(input.objetoPulsado==ruedaExterna && congelarAccionEnMover==false && congelarAccionEnGirar==false){		
				//traslación
				if (((Vector2)(objetoModificar.transform.position-input.LanzarRayoScreenToWorld(input.posicionActualTouch))).magnitude<ruedaInterna.transform.localScale.x/2){
					ruedaInternaPulsada=true;
					congelarAccionEnMover=true;
					ruedaInterna.renderer.material.color=colorVerde;
					ruedaExterna.renderer.material.color=colorStandard;
				} else {//rotación
				ruedaInternaPulsada=false;
				congelarAccionEnGirar=true;
				ruedaInterna.renderer.material.color=colorStandard;
				ruedaExterna.renderer.material.color=colorVerde;					
				}
				} else {
					// Ends the session on a touch other than the opening one that grabbed no ring,
					// if the object is free of collisions or was never moved.
					if (primerTouchModificacion!=numPulsadoInput && congelarAccionEnMover==false && congelarAccionEnGirar==false){	
						if (juego.piezaColisionandoAlPonerla==false || this.HuboModificacionReal()==false){
							terminarModificacion=true;
							juego.botonesOmitenModificandoPieza=true;
							modificacion=false;
							return;
						}
						
						
						}
				}					
			   if (congelarAccionEnMover==true) juego.TrasladarPieza();
				if (congelarAccionEnGirar==true) juego.RotarPieza();		
		}

	}	
		// Finishing waits for a frame where valoresBotonesGUI[2] is false; until then the terminar
		// flags stay set.
		if (terminarCreacion==true && juego.valoresBotonesGUI[2]==false){
				juego.botonesOmitenModificandoPieza=false;
				juego.botonesOmitenCreandoPieza=false;
				juego.congelarMenuPorModificacion=false;
				terminarCreacion=false;
				primerTouchCreacion=false;
				crearPieza=false;
				juego.DejarCaerLaPieza();
				juego.creandoPieza=false;
				colocacionTipoArrastre=false;
				if (InputManager.globalData[2]!=0)juego.cambiarCancion.audioReproductorEfectos.PlayOneShot(juego.sonidos[0],1.0f);
				gameObject.SetActiveRecursively(false);			
				modificacion=false;
				
				
		}else if (terminarModificacion==true && juego.valoresBotonesGUI[2]==false){
						juego.botonesOmitenModificandoPieza=false;

								terminarModificacion=false;
								primerTouchCreacion=false;
								primerTouchModificacion=0;
								juego.botonesOmitenCreandoPieza=false;
								juego.congelarMenuPorModificacion=false;
								objetoModificar.rigidbody.isKinematic=false;
								objetoModificar.rigidbody.useGravity=true;
								
								crearPieza=false;
								modificacion=false;
								((ObjetosEscenario)objetoModificar.GetComponent(typeof(ObjetosEscenario))).colocada=true;
								
// Turns every collider under the object back into a solid one and makes its rigidbodies dynamic
// with gravity, so the piece falls again.
Component[] todosColi=null;
todosColi=objetoModificar.GetComponentsInChildren(typeof(Collider));
foreach (Collider coli in todosColi){
coli.isTrigger=false;
if (coli.gameObject.rigidbody!=null){
coli.gameObject.rigidbody.isKinematic=false;
coli.gameObject.rigidbody.useGravity=true;

}
}
				// Restores physics on all created objects; their child rigidbodies become
				// non-kinematic, but gravity is left unchanged on the children.
				foreach (GameObject gO in juego.objetosCreados){
						if (gO!=null && gO.rigidbody!=null){
						
							gO.rigidbody.isKinematic=false;
							gO.rigidbody.useGravity=true;
							foreach (Transform t in gO.transform){
								if (t.gameObject.rigidbody!=null){
									t.gameObject.rigidbody.isKinematic=false;
								}
							}	
						}
				}
				gameObject.SetActiveRecursively(false);
				camaraScript.congelarArrastrarCamara=false;
	
			}
	
	
	
	
	}
	/// <summary>
	/// Returns false only while modifying an object whose position and rotation equal the saved
	/// pose, using Unity's tolerant == on Vector3 and Quaternion; in creation mode it always
	/// returns true.
	/// </summary>
	public bool HuboModificacionReal()
	{
		if (modificacion==true && objetoModificar!=null && posicionOriginalModi==objetoModificar.transform.position && rotacionOriginalModi==objetoModificar.transform.rotation)	return false;
		return true;
	}
	/// <summary>
	/// Cancels the gizmo: a plain creation session just hides it, while a modification also
	/// restores physics on the created objects and re-enables camera dragging; the juego flags are
	/// cleared either way.
	/// </summary>
	public void DesactivarMenuPosicionar()
	{
		primerTouchModificacion=0;
		primerTouchCreacion=false;
		terminarCreacion=false;
		terminarModificacion=false;
		if(modificacion==false && juego.botonesOmitenModificandoPieza==false){	
			crearPieza=false;
			colocacionTipoArrastre=false;	
			gameObject.SetActiveRecursively(false);
		} else{
			modificacion=false;
			crearPieza=false;
foreach (GameObject gO in juego.objetosCreados){
						if (gO!=null && gO.rigidbody!=null){
							gO.rigidbody.isKinematic=false;
							gO.rigidbody.useGravity=true;
							foreach (Transform t in gO.transform){
								if (t.gameObject.rigidbody!=null){
									t.gameObject.rigidbody.isKinematic=false;
								}
							}	
						}
				}	
		gameObject.SetActiveRecursively(false);
		camaraScript.congelarArrastrarCamara=false;
		}

		juego.congelarMenuPorModificacion=false;
		juego.botonesOmitenCreandoPieza=false;
		juego.botonesOmitenModificandoPieza=false;
	}	
	
	/// <summary>
	/// Can only switch drag placement on; the flag goes off again when a placement finishes or the
	/// menu is cancelled.
	/// </summary>
	public void SetColocacionTipoArrastre(bool b)
	{
		if (colocacionTipoArrastre==false)colocacionTipoArrastre=b;
	}
}
