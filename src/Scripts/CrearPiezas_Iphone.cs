/*
 * Runs a touch-driven level editor in which the player places, drags, rotates, moves and deletes
 * building pieces (beams, springs and wood planks) in the scene. Each frame, Update calls, in
 * fixed order, piece creation, the positioning-menu logic, deletion, clear-all and then toolbar
 * refresh. These steps share state through the toolbar flags in valoresBotonesGUI (1 clear all, 2
 * delete, 3 to 6 the four piece tools), the creandoPieza and creandoPiezaArrastrando flags,
 * ultimoCreado and the objetosCreados list. Every creation checks and raises a per-type counter in
 * ConfigEscenario against that type's limit. TrasladarPieza and RotarPieza act on the menu's
 * objetoModificar in modification mode and on ultimoCreado otherwise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CrearPiezas_Iphone : MonoBehaviour {
	/// <summary>
	/// Toolbar button objects; BotonesOcultar and BotonesMostrar switch them on and off, and switch
	/// selectors 1 to 4 together with the matching numPiezas counter display.
	/// </summary>
	public	GUI_seleccionpieza	GUI_Play;
	public	GUI_seleccionpieza	GUI_seleccionpieza1;
	public	GUI_seleccionpieza	GUI_seleccionpieza2;
	public	GUI_seleccionpieza	GUI_seleccionpieza3;
	public	GUI_seleccionpieza	GUI_seleccionpieza4;
	public	GUI_seleccionpieza	GUI_seleccionpieza5;
	public	GUI_seleccionpieza	GUI_seleccionpieza6;
	public	GUI_seleccionpieza	GUI_Clear;
	public	GUI_seleccionpieza	GUI_Delete;

	/// <summary>
	/// Holds the per-type piece limits (numPiezas...) and the counters of pieces currently placed
	/// (...Actuales) that creation and deletion keep in step.
	/// </summary>
	public	ConfigEscenario	scriptConfigEscenario;
	
	/// <summary>
	/// Prefabs that CrearPiezas instantiates: vigaHorizontal for tool flag 3, vigaVertical for 4,
	/// maderaHorizontal for 5 and muelle for 6.
	/// </summary>
	public	GameObject	vigaHorizontal;

	public	GameObject	vigaVertical;

	public	GameObject	maderaHorizontal;

	public	GameObject	muelle;
	
	
	public	GUITexture	guiBotonSoltar;

	
	public	GUITexture	guiBotonRotar;

	public	GUITexture	guiBotonMover;

	public	GUITexture	guiBotonBorrar;
	
	
	/// <summary>
	/// True while a piece spawned by the drag path follows the finger; CrearPiezas clears it when
	/// the touch ends, and the menu opens only after that.
	/// </summary>
	public	bool	creandoPiezaArrastrando;

	/// <summary>
	/// Set when a piece is instantiated; in this class only BorrarPieza clears it, when the deleted
	/// object is ultimoCreado.
	/// </summary>
	public	bool	creandoPieza;
	
	/// <summary>
	/// UnityScript Array of the root objects of placed pieces; clear-all destroys them,
	/// modification mode freezes their bodies, and BorrarPieza finds entries with BuscarArray.
	/// </summary>
	public	Array	objetosCreados;

	public	GameObject	ultimoCreado;

	public	Camera	camaraPrincipal;

	/// <summary>
	/// Reset to false on every creation.
	/// </summary>
	public	bool	piezaColisionandoAlPonerla;
	
	public	float	velocidadMovimiento = 0.15f;

	public	GameObject	bola;
	
	/// <summary>
	/// Toolbar selection flags indexed by button; ResetearEstadoBotones clears them all.
	/// </summary>
	public	bool[]	valoresBotonesGUI;
	public	AudioClip[]	sonidos;
	public	CambiarCancion	cambiarCancion;
	public	Tutorial	scriptTutorial;
	
	public	InputManager	input;
	/// <summary>
	/// Screen position of the last delete probe, so a finger held still does not start the same ray
	/// search again each frame.
	/// </summary>
	private	Vector2	ultimaPosBorrado;
	/// <summary>
	/// While true, BotonesMostrar changes nothing, and BorrarPieza deletes even when the delete
	/// flag is off.
	/// </summary>
	public	bool	congelarRefrescoBotones;
	
	public	Vector3	savedVelocity;

	public	GameObject	prefabMenuPosicionar;

	/// <summary>
	/// Positioning-menu instance spawned in Start; the methods below move it to sit on the piece
	/// being edited.
	/// </summary>
	private	GameObject	menuPosicionar;

	public	MenuPosicionar	menuPosicionarScript;

	/// <summary>
	/// Lets the first branch of EliminarPiezas delete ultimoCreado even when creandoPieza is false.
	/// </summary>
	public	bool	botonesOmitenCreandoPieza;

	/// <summary>
	/// Lets the first branch of EliminarPiezas delete the menu's objetoModificar even when the menu
	/// is not in modification mode.
	/// </summary>
	public	bool	botonesOmitenModificandoPieza;

	/// <summary>
	/// (-1,-1,-1) marks "no move started"; TrasladarPieza captures the piece position only while
	/// the field holds this value, and this class never sets it back.
	/// </summary>
	public	Vector3	originalPosPiezaTrasladar = new Vector3(-1, -1, -1);
	
	
	
	private	float	rotExtra;
	
	private	float	rotExtra2;
	
	private	float	rotInicial;
	
	/// <summary>
	/// Z Euler angle of the piece when a rotation gesture began; RotarPieza subtracts it from the
	/// gesture angle.
	/// </summary>
	private	float	rotInicialPieza;
	
	/// <summary>
	/// Kept as fields so the Began hit survives until later Moved frames of the same gesture.
	/// </summary>
	private	RaycastHit	hit;
	
	private	RaycastHit	hit2;
	
	private	Ray	ray;
	
	/// <summary>
	/// Vector from the menu centre to the first touch of a rotation gesture; the angle is measured
	/// from it.
	/// </summary>
	private	Vector2	vectorEje;	
	
	private	Vector2	vectorEjePieza;
	
	private	Vector2	vectorEjeMovido;
	
	private	float	rot;
	
	private	bool	rotando = true;
	
	/// <summary>
	/// Value of creandoPiezaArrastrando at the end of the previous frame's
	/// ColocacionPiezasMenuRotacion, passed to the menu so it knows whether the piece just arrived
	/// by drag.
	/// </summary>
	private	bool	arrastrandoPiezaBackup;
	
	/// <summary>
	/// Set once an existing piece is picked for editing; it keeps the menu branch following that
	/// piece and is not cleared in this class.
	/// </summary>
	public	bool	congelarMenuPorModificacion;


	public	virtual	void Start()
	{
		// Must run before the first Update, because every per-frame method reads input and
		// menuPosicionarScript.
		objetosCreados = new Array();
		input = (InputManager)GetComponent(typeof(InputManager));
		// Spawned at y = -800 until the menu logic moves it next to a piece.
		menuPosicionar = (GameObject)Instantiate(prefabMenuPosicionar, new Vector3(0, -800, 0), Quaternion.identity);
		menuPosicionarScript = (MenuPosicionar)menuPosicionar.GetComponent(typeof(MenuPosicionar));
	}

	
	public	virtual	void Update()
	{
		// Forces 960x640 full screen on every frame, not just once.
		Screen.SetResolution(960, 640, true);
		// Order matters: a piece created by a tap this frame has creandoPieza set and the drag
		// flag clear, so the menu branch that follows opens on it in the same frame.
		CrearPiezas();
		ColocacionPiezasMenuRotacion();
		EliminarPiezas();
		EliminarTodo();
		BotonesMostrar();
	}

	
	/// <summary>
	/// Moves the piece with the finger while keeping the offset between the first touch and the
	/// piece's original position. Example: piece at (2,1), touch began at world (3,1), so the
	/// offset is (1,0); with the finger now at (5,4) the piece goes to (4,4).
	/// </summary>
	public	virtual	void TrasladarPieza(){
		// Captured once per move; flattened to z = 0 so it matches the flattened hit points below.
		if (originalPosPiezaTrasladar == new Vector3(-1, -1, -1)) {
			if (menuPosicionarScript.modificacion){
				originalPosPiezaTrasladar = menuPosicionarScript.objetoModificar.transform.position;
			}
			else{
				originalPosPiezaTrasladar = ultimoCreado.transform.position;
			}
			originalPosPiezaTrasladar.z = 0;
		}
		
		RaycastHit theHit = new RaycastHit();
		RaycastHit hitOrigen = new RaycastHit();
		
		Ray ray = default(Ray);
		ray = camaraPrincipal.ScreenPointToRay(input.posicionActualTouch);
		// The Raycast result is not checked; on a miss theHit keeps its default point, the origin.
		Physics.Raycast(ray, out theHit);
		
		Vector2 auxVector;
		
		Vector3 auxTheHit;
		auxTheHit = theHit.point;
		auxTheHit.z = 0;
		theHit.point = auxTheHit;
		
		ray = camaraPrincipal.ScreenPointToRay(input.posicionInicialTouch);
		Physics.Raycast(ray, out hitOrigen);
		Vector3 auxHitOrigen;
		auxHitOrigen = hitOrigen.point;
		auxHitOrigen.z = 0;
		hitOrigen.point = auxHitOrigen;
		
		// Offset from the piece's original position to where the finger first touched; subtracting
		// it stops the piece jumping so its centre sits under the finger.
		auxVector = hitOrigen.point - originalPosPiezaTrasladar;
		
		if (menuPosicionarScript.modificacion){ 
			menuPosicionarScript.objetoModificar.transform.position = theHit.point - (Vector3)auxVector;
		}
		else{
			ultimoCreado.transform.position = theHit.point - (Vector3)auxVector;
		}
	}

	
	/// <summary>
	/// Turns the piece by the angle the finger sweeps around the menu centre. Began stores the
	/// start vector and the piece's angle; each Moved frame sets the absolute rotation from them,
	/// so errors do not build up over frames.
	/// </summary>
	public	virtual	void RotarPieza()
	{
		float rotAux;
		Vector3 vec;
		
		if (input.inputPhase == InputPhase.Began) {
			ray = camaraPrincipal.ScreenPointToRay(input.posicionInicialTouch);
			Physics.Raycast(ray, out hit);
			
			Vector3 auxhit;
			auxhit = hit.point;
			auxhit.z = 0;
			hit.point = auxhit;
			
			if (menuPosicionarScript.modificacion) rotInicialPieza = menuPosicionarScript.objetoModificar.transform.rotation.eulerAngles.z;
			else rotInicialPieza = ultimoCreado.transform.rotation.eulerAngles.z;
			
			vectorEje = (Vector2)(hit.point - menuPosicionar.transform.position);
		} 
		else if (input.inputPhase == InputPhase.Moved) {
			ray = camaraPrincipal.ScreenPointToRay(input.posicionActualTouch);
			Physics.Raycast(ray, out hit2);
			
			Vector3 auxhit;
			auxhit = hit2.point;
			auxhit.z = 0;
			hit2.point = auxhit;
			
			vectorEjeMovido = (Vector2)(hit2.point - menuPosicionarScript.gameObject.transform.position);
			// Vector3.Angle is unsigned (0 to 180); the z of the cross product of these planar
			// vectors gives the direction, and normalising leaves just its sign. Example:
			// vectorEje (1,0) and vectorEjeMovido (0,1) give 90 with cross z +1, so rotAux is 90;
			// with rotInicialPieza 30, rot is 60. If the two vectors are collinear the cross is
			// zero and rotAux becomes 0.
			rotAux = Vector3.Angle(vectorEje, vectorEjeMovido);
			vec = Vector3.Cross(vectorEje, vectorEjeMovido);
			vec.Normalize();
			rotAux *= vec.z;
			
			rot = rotAux - rotInicialPieza;
			
			menuPosicionarScript.ruedaExterna.transform.rotation = Quaternion.Euler(0, 0, rot);
			// The 180° turn about Y reverses the apparent sense of a Z rotation, so using -rot
			// makes the piece turn the same way on screen as the wheel.
			if (menuPosicionarScript.modificacion) menuPosicionarScript.objetoModificar.transform.rotation = Quaternion.Euler(0, 180, -rot);
			else ultimoCreado.transform.rotation = Quaternion.Euler(0, 180, -rot);
		}
	}

	
	/// <summary>
	/// Opens and positions the positioning menu. The first branch handles a just-created piece once
	/// it is no longer being dragged. The second handles a tap on a placed piece while no toolbar
	/// flag is set: it freezes the scene, puts the menu into modification mode and then keeps the
	/// menu on that piece on later frames while the screen is pressed.
	/// </summary>
	public	virtual	void ColocacionPiezasMenuRotacion()
	{
		bool auxAccessCreandoPieza;
		GameObject auxBorrarArrastre;
		ObjetosEscenario auxScriptObjeto;
		Component[] auxColliders;
		auxAccessCreandoPieza = true;
		if (!congelarMenuPorModificacion && creandoPieza == auxAccessCreandoPieza && ultimoCreado != null && !(creandoPiezaArrastrando)){
			menuPosicionar.SetActiveRecursively(true);
			menuPosicionarScript.SetColocacionTipoArrastre(arrastrandoPiezaBackup);
			// Both tag branches set the same x here; only the modification branch below offsets
			// wood planks.
			if (ultimoCreado.tag == "MaderaHorizontal"){
				Vector3 auxVectorMenu;
				auxVectorMenu = menuPosicionar.transform.position;
				
				auxVectorMenu.x = ultimoCreado.transform.position.x;
				
				menuPosicionar.transform.position = auxVectorMenu;
			}
			else{
				Vector3 auxVectorMenu;
				auxVectorMenu = menuPosicionar.transform.position;
				
				auxVectorMenu.x = ultimoCreado.transform.position.x;
				
				menuPosicionar.transform.position = auxVectorMenu;
			}
			Vector3 auxVectorMenu2;
			auxVectorMenu2 = menuPosicionar.transform.position;
			
			auxVectorMenu2.y = ultimoCreado.transform.position.y;
			
			menuPosicionar.transform.position = auxVectorMenu2;
			
			Vector3 auxVectorMenu3;
			auxVectorMenu3 = menuPosicionar.transform.position;
			
			// The menu always sits at z = 0.6 in front of the pieces, which lie at z = 0.
			auxVectorMenu3.z = 0.6f;
			
			menuPosicionar.transform.position = auxVectorMenu3;
		} else if (input.pulsado && !(creandoPieza) && (ComprobarPulsoSobreHerramienta() || congelarMenuPorModificacion)){
			if (!congelarMenuPorModificacion && input.objetoPulsado != null){
				input.objetoPulsado.rigidbody.isKinematic = true;
				auxBorrarArrastre = null;
				auxScriptObjeto = null;
				auxScriptObjeto = (ObjetosEscenario)input.objetoPulsado.GetComponent(typeof(ObjetosEscenario));
				if (auxScriptObjeto == null){
					// A touched child collider without ObjetosEscenario is taken as part of a
					// compound piece, so its parent is the piece root that gets edited.
					auxScriptObjeto = (ObjetosEscenario)input.objetoPulsado.transform.parent.gameObject.GetComponent(typeof(ObjetosEscenario));
					auxBorrarArrastre = input.objetoPulsado.transform.parent.gameObject;
				} else{
					auxBorrarArrastre = input.objetoPulsado;
				}
				auxScriptObjeto.colocada = false;
				
				auxColliders = null;
				// Every collider of the piece becomes a trigger and every child body turns
				// kinematic, so the piece can pass through others while it is being positioned.
				auxColliders = auxBorrarArrastre.GetComponentsInChildren(typeof(Collider));
				foreach(Collider item in auxColliders)
				{
					item.isTrigger = true;
					if (item.rigidbody != null) item.gameObject.rigidbody.isKinematic = true;
				}
				
				// Freezes each placed piece and its direct children so nothing in the scene moves
				// while one piece is edited.
				foreach (GameObject elem in objetosCreados) {
					if (elem != null && elem.rigidbody != null){
						elem.rigidbody.isKinematic = true;
						
						foreach (Transform child in elem.transform) {
							if (child.gameObject.rigidbody != null){
								child.gameObject.rigidbody.isKinematic = true;
							}
						}
					}
				}
				
				BotonesOcultar();
				menuPosicionar.SetActiveRecursively(true);
				menuPosicionarScript.modificacion = true;
				menuPosicionarScript.numPulsadoInput = input.numeroTouch;
				menuPosicionarScript.objetoModificar = auxBorrarArrastre;
			}
			

			// In frozen mode with no target there is nothing to position.
			if (menuPosicionarScript.objetoModificar == null)
				return;
			
			congelarMenuPorModificacion = true;
			if (menuPosicionarScript.objetoModificar.tag == "MaderaHorizontal"){
				Vector3 auxVectorMenu;
				auxVectorMenu = menuPosicionar.transform.position;
				
				// Wood planks get the menu 1.5 units to the left of their origin; other pieces are
				// centred on it.
				auxVectorMenu.x = menuPosicionarScript.objetoModificar.transform.position.x - 1.5f;
				
				menuPosicionar.transform.position = auxVectorMenu;
			}
			else{
				Vector3 auxVectorMenu;
				auxVectorMenu = menuPosicionar.transform.position;
				
				auxVectorMenu.x = menuPosicionarScript.objetoModificar.transform.position.x;
				
				menuPosicionar.transform.position = auxVectorMenu;
			}
			Vector3 auxVectorMenu2;
			auxVectorMenu2 = menuPosicionar.transform.position;
			
			auxVectorMenu2.y = menuPosicionarScript.objetoModificar.transform.position.y;
			
			menuPosicionar.transform.position = auxVectorMenu2;
			
			Vector3 auxVectorMenu3;
			auxVectorMenu3 = menuPosicionar.transform.position;
			
			auxVectorMenu3.z = 0.6f;
			
			menuPosicionar.transform.position = auxVectorMenu3;
		}
		// Sampled after both branches have run, so the next frame's first branch sees whether the
		// piece was being dragged.
		arrastrandoPiezaBackup = creandoPiezaArrastrando;
	}

	
	/// <summary>
	/// True only when no toolbar flag is set and the touched object carries one of the four piece
	/// tags; a tap with any tool or delete active never starts editing a piece.
	/// </summary>
	public	virtual	bool ComprobarPulsoSobreHerramienta()
	{
		if (!(SeleccionadoCualquierBotonBarra(-1)) && input.objetoPulsado != null && (input.objetoPulsado.tag == "VigaHorizontal" || input.objetoPulsado.tag == "VigaVertical" || input.objetoPulsado.tag == "Muelle" || input.objetoPulsado.tag == "MaderaHorizontal"))
		{
			return true;
		} else{
			return false;
		}
	}

	
	/// <summary>
	/// Hides Play, Clear, Delete and selectors 1 to 4 with their counters; the modification branch
	/// above calls it when editing starts.
	/// </summary>
	public	virtual	void BotonesOcultar()
	{
		GUI_Play.gameObject.active = false;
		GUI_Clear.gameObject.active = false;
		GUI_Delete.gameObject.active = false;
		
		GUI_seleccionpieza1.gameObject.active = false;
		scriptConfigEscenario.numPiezas.Desactivar(1);
		GUI_seleccionpieza2.gameObject.active = false;
		scriptConfigEscenario.numPiezas.Desactivar(2);
		GUI_seleccionpieza3.gameObject.active = false;
		scriptConfigEscenario.numPiezas.Desactivar(3);
		GUI_seleccionpieza4.gameObject.active = false;
		scriptConfigEscenario.numPiezas.Desactivar(4);
	}

	
	/// <summary>
	/// Priority chain in which the first matching state decides. Modification mode shows everything
	/// except Clear; flag 0 leaves only Play visible; the delete flag leaves the buttons as they
	/// are; an active piece tool with a non-zero limit hides Clear only; idle shows everything.
	/// While creandoPieza is true with no flag set, nothing changes.
	/// </summary>
	public	virtual	void BotonesMostrar()
	{
		if (congelarRefrescoBotones) return;
		if (congelarMenuPorModificacion){
			GUI_Play.gameObject.active = true;
			GUI_Delete.gameObject.active = true;
			GUI_seleccionpieza1.gameObject.active = true;
			scriptConfigEscenario.numPiezas.Activar(1);
			GUI_seleccionpieza2.gameObject.active = true;
			scriptConfigEscenario.numPiezas.Activar(2);
			// Selectors 3 and 4 appear only when the level allows wood planks or springs (limit
			// not zero).
			if (scriptConfigEscenario.numPiezasMaderaHorizontales != 0){
				GUI_seleccionpieza3.gameObject.active = true;
				scriptConfigEscenario.numPiezas.Activar(3);
			}
			if (scriptConfigEscenario.numPiezasMuelle != 0){
				GUI_seleccionpieza4.gameObject.active = true;
				scriptConfigEscenario.numPiezas.Activar(4);
			}
		}
		else if (valoresBotonesGUI[0]){
			GUI_Play.gameObject.active = true;
			GUI_Clear.gameObject.active = false;
			GUI_Delete.gameObject.active = false;
			
			GUI_seleccionpieza1.gameObject.active = false;
			scriptConfigEscenario.numPiezas.Desactivar(1);
			GUI_seleccionpieza2.gameObject.active = false;
			scriptConfigEscenario.numPiezas.Desactivar(2);
			GUI_seleccionpieza3.gameObject.active = false;
			scriptConfigEscenario.numPiezas.Desactivar(3);
			GUI_seleccionpieza4.gameObject.active = false;
			scriptConfigEscenario.numPiezas.Desactivar(4);
		} else if (valoresBotonesGUI[2]){
			return; //Seleccionado Borrar => No interfiere en este método
		} else if (valoresBotonesGUI[3] && scriptConfigEscenario.numPiezasHorizontales > 0){
			GUI_Clear.gameObject.active = false;
		} else if (valoresBotonesGUI[4] && scriptConfigEscenario.numPiezasVerticales > 0){
			GUI_Clear.gameObject.active = false;
		} else if (valoresBotonesGUI[5] && scriptConfigEscenario.numPiezasMaderaHorizontales > 0){
			GUI_Clear.gameObject.active = false;
		} else if (valoresBotonesGUI[6] && scriptConfigEscenario.numPiezasMuelle > 0){
			GUI_Clear.gameObject.active = false;
		} else if (!creandoPieza){
			GUI_Play.gameObject.active = true;
			GUI_Clear.gameObject.active = true;
			GUI_Delete.gameObject.active = true;
			GUI_seleccionpieza1.gameObject.active = true;
			scriptConfigEscenario.numPiezas.Activar(1);
			GUI_seleccionpieza2.gameObject.active = true;
			scriptConfigEscenario.numPiezas.Activar(2);
			if (scriptConfigEscenario.numPiezasMaderaHorizontales != 0){
				GUI_seleccionpieza3.gameObject.active = true;
				scriptConfigEscenario.numPiezas.Activar(3);
			}
			if (scriptConfigEscenario.numPiezasMuelle != 0){
				GUI_seleccionpieza4.gameObject.active = true;
				scriptConfigEscenario.numPiezas.Activar(4);
			}
		}
	}

	
	/// <summary>
	/// When flag 1 is set, destroys every listed piece, empties the list, zeroes the vertical,
	/// horizontal and spring counters, calls Vivir on the ball's PersonajePrincipal and empties its
	/// list of touched objects. Clearing the flags afterwards makes this run once per button press.
	/// </summary>
	public	virtual	void EliminarTodo()
	{
		if (SeleccionadoCualquierBotonBarra(1)){
			foreach (GameObject auxBorrarArrastre in objetosCreados) {
				Destroy(auxBorrarArrastre);
			}
			objetosCreados.Clear();
			scriptConfigEscenario.numPiezasVerticalesActuales = 0;
			scriptConfigEscenario.numPiezasHorizontalesActuales = 0;
			scriptConfigEscenario.numPiezasMuelleActuales = 0;
			((PersonajePrincipal)bola.GetComponent(typeof(PersonajePrincipal))).Vivir();
			((PersonajePrincipal)bola.GetComponent(typeof(PersonajePrincipal))).objetosEscenarioTocando.clear();
			ResetearEstadoBotones();
		}
	}

	/// <summary>
	/// First branch: delete pressed while a piece is being created or edited deletes that piece,
	/// drops the delete flag and closes the menu. Second branch: delete mode armed and the finger
	/// moved since the last probe, so pieces near the touch are searched for. Third branch: a
	/// release away from the GUI leaves delete mode.
	/// </summary>
	public virtual void EliminarPiezas()
	{
		if (SeleccionadoCualquierBotonBarra(2) && menuPosicionarScript != null && (creandoPieza || botonesOmitenCreandoPieza || menuPosicionarScript.modificacion || botonesOmitenModificandoPieza)){
			if (menuPosicionarScript.modificacion || botonesOmitenModificandoPieza)
				BorrarPieza(menuPosicionarScript.objetoModificar);
			else BorrarPieza(ultimoCreado);
			valoresBotonesGUI[2] = false;
			menuPosicionarScript.DesactivarMenuPosicionar();
		}
		else if (SeleccionadoCualquierBotonBarra(2) && input.ActualTouchDiferenteGUI() && ultimaPosBorrado != input.posicionActualTouch)
		{
			if (input.pulsado)
			{
				ultimaPosBorrado = input.posicionActualTouch;
				// Probe radii in screen pixels for taps that land just off a thin piece.
				int numBusqueda = 2, numBusqueda2 = 5, numBusqueda3 = 8;
				RaycastHit theHit = new RaycastHit();
				
					Ray auxRayo;
					Vector2 auxV2;
					auxRayo = camaraPrincipal.ScreenPointToRay(input.posicionActualTouch);
					// Order: centre, then -x, +x, +y, -y at 2 px, then the same at 5 px and at 8
					// px, at most 13 rays. The first hit with a piece tag is deleted and the
					// search stops. The delete flag stays set, so sliding the finger deletes
					// several pieces.
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}

			
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x - numBusqueda;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x + numBusqueda;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y + numBusqueda;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y - numBusqueda;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x - numBusqueda2;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x + numBusqueda2;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y + numBusqueda2;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y - numBusqueda2;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
					
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x - numBusqueda3;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.x = auxV2.x + numBusqueda3;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y + numBusqueda3;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
			
					auxV2 = input.posicionActualTouch;
					auxV2.y = auxV2.y - numBusqueda3;
					
					auxRayo = camaraPrincipal.ScreenPointToRay(auxV2);
					if (Physics.Raycast(auxRayo, out theHit)) {
						if (theHit.transform.gameObject.tag == "VigaHorizontal" || theHit.transform.gameObject.tag == "VigaVertical" || theHit.transform.gameObject.tag == "Muelle" || theHit.transform.gameObject.tag == "MaderaHorizontal"){
							BorrarPieza(theHit.transform.gameObject);
							return;
						}
					}
				}
		} else if (SeleccionadoCualquierBotonBarra(2) && input.ActualTouchDiferenteGUI() && !input.pulsado){
			// A release away from the GUI ends delete mode without deleting.
			valoresBotonesGUI[2] = false;
		}
	}

	
	/// <summary>
	/// Spawns the selected piece type when its counter is below the level limit; at the limit
	/// nothing is created and the selection stays. With ActualTouchDiferenteGUI() true, a touch
	/// that begins spawns the piece at the touch point and clears the flags at once, which hands
	/// the piece to the menu. Otherwise a moving touch spawns it and sets the drag flag; later
	/// Moved frames keep it under the finger and the touch's end clears the drag flag and the
	/// selection.
	/// </summary>
	public	virtual	void CrearPiezas()
	{
		// Nothing to do with no tool selected and no piece being created.
		if (!(SeleccionadoAlgunBotonHerramientas(-1)) && !(creandoPieza)) {
			return;
		}
		RaycastHit theHit = new RaycastHit();
		Ray auxRay = default(Ray);
		Vector2 touchOrigin = default(Vector2);
		Vector3 posInstanciación = default (Vector3);
		

		if (input.ActualTouchDiferenteGUI()) {
			if (!creandoPieza && SeleccionadoAlgunBotonHerramientas(-1) && input.pulsado && input.inputPhase == InputPhase.Began) {
				auxRay = camaraPrincipal.ScreenPointToRay(input.posicionInicialTouch);
				touchOrigin = (Vector2)input.posicionInicialTouch;
				Physics.Raycast(auxRay, out theHit);
				// Pieces always spawn at z = 0, the plane every gesture here works in.
				posInstanciación = new Vector3(theHit.point.x, theHit.point.y, 0);
				if (SeleccionadoAlgunBotonHerramientas(3) && (scriptConfigEscenario.numPiezasHorizontalesActuales < scriptConfigEscenario.numPiezasHorizontales)) {
					creandoPieza = true;
					scriptConfigEscenario.numPiezasHorizontalesActuales++;
					ultimoCreado = (GameObject)Instantiate(vigaHorizontal, posInstanciación, vigaHorizontal.transform.rotation);
					objetosCreados.Push(ultimoCreado);
					ResetearEstadoBotones();
					piezaColisionandoAlPonerla = false;
				}
				else if (SeleccionadoAlgunBotonHerramientas(4) && (scriptConfigEscenario.numPiezasVerticalesActuales < scriptConfigEscenario.numPiezasVerticales)) {
					creandoPieza = true;
					scriptConfigEscenario.numPiezasVerticalesActuales++;
					ultimoCreado = (GameObject)Instantiate(vigaVertical, posInstanciación, vigaVertical.transform.rotation);
					objetosCreados.Push(ultimoCreado);
					ResetearEstadoBotones();
					piezaColisionandoAlPonerla = false;
				}
				else if (SeleccionadoAlgunBotonHerramientas(5) && (scriptConfigEscenario.numPiezasMaderaHorizontalesActuales < scriptConfigEscenario.numPiezasMaderaHorizontales)){
					creandoPieza = true;
					scriptConfigEscenario.numPiezasMaderaHorizontalesActuales++;
					ultimoCreado = (GameObject)Instantiate(maderaHorizontal, posInstanciación, maderaHorizontal.transform.rotation);
					objetosCreados.Push(ultimoCreado);
					ResetearEstadoBotones();
					piezaColisionandoAlPonerla = false;
				}
				else if (SeleccionadoAlgunBotonHerramientas(6) && (scriptConfigEscenario.numPiezasMuelleActuales < scriptConfigEscenario.numPiezasMuelle)){
					creandoPieza = true;
					scriptConfigEscenario.numPiezasMuelleActuales++;
					ultimoCreado = (GameObject)Instantiate(muelle, posInstanciación, muelle.transform.rotation);
					objetosCreados.Push(ultimoCreado);
					ResetearEstadoBotones();
					piezaColisionandoAlPonerla = false;
				}
			}
		} else {
				//Arrastrar tan sólo (debería haber pulsado ya)
			if ((!creandoPiezaArrastrando) && (!creandoPieza) && SeleccionadoAlgunBotonHerramientas(-1) && input.pulsado && input.inputPhase == InputPhase.Moved) {
				auxRay = camaraPrincipal.ScreenPointToRay(input.posicionActualTouch);
				touchOrigin = (Vector2)input.posicionInicialTouch;
				Physics.Raycast(auxRay, out theHit);
				posInstanciación = new Vector3(theHit.point.x, theHit.point.y, 0);
				if (SeleccionadoAlgunBotonHerramientas(3) && (scriptConfigEscenario.numPiezasHorizontalesActuales < scriptConfigEscenario.numPiezasHorizontales)) {
					creandoPieza = true;
					scriptConfigEscenario.numPiezasHorizontalesActuales++;
					ultimoCreado = (GameObject)Instantiate(vigaHorizontal, posInstanciación, vigaHorizontal.transform.rotation);
					objetosCreados.Push(ultimoCreado);
					creandoPiezaArrastrando = true;
					piezaColisionandoAlPonerla = false;
					// Returning stops the piece being moved in the same frame it is spawned.
					return;
				} else if (SeleccionadoAlgunBotonHerramientas(4) && (scriptConfigEscenario.numPiezasVerticalesActuales < scriptConfigEscenario.numPiezasVerticales)) {
						creandoPieza = true;
						scriptConfigEscenario.numPiezasVerticalesActuales++;
						ultimoCreado = (GameObject)Instantiate(vigaVertical, posInstanciación, vigaVertical.transform.rotation);
						objetosCreados.Push(ultimoCreado);
						creandoPiezaArrastrando = true;
						piezaColisionandoAlPonerla = false;
						return;
				} else if (SeleccionadoAlgunBotonHerramientas(5) && (scriptConfigEscenario.numPiezasMaderaHorizontalesActuales < scriptConfigEscenario.numPiezasMaderaHorizontales)){
						creandoPieza = true;
						scriptConfigEscenario.numPiezasMaderaHorizontalesActuales++;
						ultimoCreado = (GameObject)Instantiate(maderaHorizontal, posInstanciación, maderaHorizontal.transform.rotation);
						objetosCreados.Push(ultimoCreado);
						creandoPiezaArrastrando = true;
						piezaColisionandoAlPonerla = false;
						return;
				} else if (SeleccionadoAlgunBotonHerramientas(6) && (scriptConfigEscenario.numPiezasMuelleActuales < scriptConfigEscenario.numPiezasMuelle)){
						creandoPieza = true;
						scriptConfigEscenario.numPiezasMuelleActuales++;
						ultimoCreado = (GameObject)Instantiate(muelle, posInstanciación, muelle.transform.rotation);
						objetosCreados.Push(ultimoCreado);
						creandoPiezaArrastrando = true;
						piezaColisionandoAlPonerla = false;
						return;
				}
			}
			if (creandoPiezaArrastrando && SeleccionadoAlgunBotonHerramientas(-1) && input.pulsado && input.inputPhase == InputPhase.Moved) {
				auxRay = camaraPrincipal.ScreenPointToRay(input.posicionActualTouch);
				Physics.Raycast(auxRay, out theHit);
				Vector3 auxTheHit2;
				auxTheHit2 = theHit.point;
				auxTheHit2.z = 0;
				theHit.point = auxTheHit2;
				ultimoCreado.transform.position = theHit.point;
			}
			// Clearing the drag flag is what lets ColocacionPiezasMenuRotacion open the menu on
			// this piece the next frame.
			if (creandoPiezaArrastrando && SeleccionadoAlgunBotonHerramientas(-1) && input.inputPhase == InputPhase.Ended) {
				creandoPiezaArrastrando = false; //El juego de herramientas que me permite ponerla correctamente se activará al mantenerla pulsada
				ResetearEstadoBotones();
			}

		}
	}

	
	/// <summary>
	/// Ends placement of ultimoCreado and hands it to physics, only when its ObjetosEscenario
	/// reports no collision. The piece is marked placed and frozen, its colliders stop being
	/// triggers, and its rigidbody gets gravity and stops being kinematic.
	/// </summary>
	public virtual	void DejarCaerLaPieza()
	{
		if (!(((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colisionando)) {
			((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).congela = true;
			((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colocada = true;
			((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).rotando = false;
			Screen.showCursor = true;

			// Vertical beams have two extra child colliders, Colisiones2 and Colisiones3, that
			// also need to become solid.
			if (ultimoCreado.tag == "VigaVertical") {
				((BoxCollider)ultimoCreado.GetComponent(typeof(BoxCollider))).isTrigger = false;
				
				//Colisiones2
				((BoxCollider)ultimoCreado.transform.Find("Colisiones2").GetComponent(typeof(BoxCollider))).isTrigger = false;
				((BoxCollider)ultimoCreado.transform.Find("Colisiones3").GetComponent(typeof(BoxCollider))).isTrigger = false;
				ultimoCreado.rigidbody.useGravity = true;
				ultimoCreado.rigidbody.isKinematic = false;
				((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colocada = true;
			}
			else if (ultimoCreado.tag == "VigaHorizontal") {
				((BoxCollider)ultimoCreado.GetComponent(typeof(BoxCollider))).isTrigger = false;
				ultimoCreado.rigidbody.useGravity = true;
				ultimoCreado.rigidbody.isKinematic = false;
				((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colocada = true;
			}
			else if (ultimoCreado.tag == "MaderaHorizontal"){
				// A wood plank is a root plus children Madera1 and Madera2; all three colliders
				// become solid, but only the root and Madera2 get a dynamic body.
				Transform parent = ultimoCreado.transform.Find("Madera1");
				Transform parent2 = ultimoCreado.transform.Find("Madera2");
				
				((BoxCollider)ultimoCreado.GetComponent(typeof(BoxCollider))).isTrigger = false;
				((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colocada = true;
				ultimoCreado.rigidbody.useGravity = true;
				ultimoCreado.rigidbody.isKinematic = false;
				((BoxCollider)parent.GetComponent(typeof(BoxCollider))).isTrigger = false;
				((BoxCollider)parent2.GetComponent(typeof(BoxCollider))).isTrigger = false;
				parent2.rigidbody.useGravity = true;
				parent2.rigidbody.isKinematic = false;
			}
			else if (ultimoCreado.tag == "Muelle"){
				((BoxCollider)ultimoCreado.GetComponent(typeof(BoxCollider))).isTrigger = false;
				ultimoCreado.rigidbody.useGravity = true;
				ultimoCreado.rigidbody.isKinematic = false;
				((ObjetosEscenario)ultimoCreado.GetComponent(typeof(ObjetosEscenario))).colocada = true;
			}
		}
	}

	
	/// <summary>
	/// Clears every toolbar flag; creation and clear-all call it so one press acts once.
	/// </summary>
	public	virtual	void ResetearEstadoBotones()
	{
		for(int i = 0 ; i < valoresBotonesGUI.Length ; i++) {
        		valoresBotonesGUI[i] = false;
    		}
	}

	
	/// <summary>
	/// -1 means "any flag set"; any other value reads that index directly, and an index outside the
	/// array throws.
	/// </summary>
	public	virtual	bool SeleccionadoCualquierBotonBarra(int num)
	{
		if (num == -1) {
			for(int i = 0 ; i < valoresBotonesGUI.Length ; i++) {
	        		if (valoresBotonesGUI[i]) return true;
		    	}
			return false;
		}
		else return valoresBotonesGUI[num];
	}

	
	/// <summary>
	/// -1 checks only indices 3 and up, the piece tools, ignoring flags 0 to 2; a given index reads
	/// that flag directly, as in SeleccionadoCualquierBotonBarra.
	/// </summary>
	public	virtual	bool SeleccionadoAlgunBotonHerramientas(int num)
	{
		if (num == -1) {
			for(int i = 3 ; i < valoresBotonesGUI.Length ; i++) {
	        		if (valoresBotonesGUI[i]) return true;
		    	}
			return false;
		}
		else return valoresBotonesGUI[num];
	}

	/// <summary>
	/// Deletes one piece, but only while the delete flag is set or congelarRefrescoBotones is true.
	/// It removes the list entry, lowers that type's counter, clears creandoPieza if this is the
	/// piece under construction, destroys the object and plays sound 1 when
	/// InputManager.globalData[2] is non-zero.
	/// </summary>
	public virtual void BorrarPieza(GameObject go)
	{
		if (SeleccionadoCualquierBotonBarra(2) || congelarRefrescoBotones){
			int numBuscado;
			
			// Other piece types are listed as themselves; a wood plank may be reached through a
			// child, so it is looked up by its root further down.
			if (go.tag != "MaderaHorizontal"){
				numBuscado = BuscarArray(objetosCreados, go);
				
				objetosCreados.RemoveAt(numBuscado);
				Screen.showCursor = true;
			}
			
			if (go.tag == "VigaHorizontal") scriptConfigEscenario.numPiezasHorizontalesActuales--;
			if (go.tag == "VigaVertical") scriptConfigEscenario.numPiezasVerticalesActuales--;
			
			if (go.tag == "MaderaHorizontal"){
				// From here go is the root, so the tag tests and Destroy below act on the whole
				// plank.
				go = go.transform.root.gameObject;
				numBuscado = BuscarArray(objetosCreados, go);
				objetosCreados.RemoveAt(numBuscado);
			}
			if (go.tag == "Muelle") scriptConfigEscenario.numPiezasMuelleActuales--;
			if (go == ultimoCreado) creandoPieza = false;
			Destroy(go);

			if(InputManager.globalData[2] != 0)
				cambiarCancion.audioReproductorEfectos.PlayOneShot(sonidos[1], 1);
		}
	}

	public virtual void DebugEstadosClave(string cadena)
	{
	}

	/// <summary>
	/// Linear search that returns the index of the first element equal to objetoBuscado, or -1 when
	/// none matches. With one side typed as object the comparison is by reference, and every
	/// element is cast to GameObject as it is read.
	/// </summary>
	public virtual int BuscarArray(object array, object objetoBuscado)
	{
		int contador;
		contador = 0;
		
		foreach (GameObject elem in (IEnumerable)array) {
			if (elem == objetoBuscado)
			{
				return contador;
			}
			contador++;
		}
		return -1;
	}

	public	virtual	void Main()
	{
	}

}
