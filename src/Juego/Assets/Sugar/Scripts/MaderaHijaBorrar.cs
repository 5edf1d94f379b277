/*
 * Marks a piece red while it overlaps another object, as long as its sibling piece is not yet
 * placed. While a foreign collider stays in the trigger, it raises the creator's
 * piezaColisionandoAlPonerla flag and the parent's colisionando flag and swaps in the collision
 * material. On exit it clears both flags and restores the starting material. Clicking it while bar
 * button 2 is selected removes the sibling from objetosCreados and destroys both objects.
 */
using UnityEngine;
using System.Collections;

public class MaderaHijaBorrar : MonoBehaviour {

	public GameObject juego;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public ConfigEscenario scriptConfigEscenario;
	public GameObject hermanoAEliminar;
	
	/// <summary>
	/// materialSinColision is read from the renderer in Start, so it holds the starting material
	/// that exit and BloquearMaterialSinColision restore.
	/// </summary>
	public Material materialColision;	private Material materialSinColision;	private MeshRenderer meshRenderer;
	
	/// <summary>
	/// While true, trigger events still set the flags but leave the material alone.
	/// </summary>
	private bool bloqueoMaterial;
	
	//Devuelve si esta o no bloqueado la maderita
	private ObjetosEscenario objetoEscenario;

void Start () 
{
	juego = GameObject.Find("_Juego");
	
	scriptCrearPiezas = (CrearPiezas_Iphone)juego.GetComponent(typeof(CrearPiezas_Iphone));
	scriptConfigEscenario = (ConfigEscenario)GameObject.Find("_ConfigEscenario").GetComponent(typeof(ConfigEscenario));
	
	meshRenderer = GetComponent(typeof(MeshRenderer)) as MeshRenderer;
	materialSinColision = meshRenderer.material;
	
	objetoEscenario = (ObjetosEscenario)hermanoAEliminar.GetComponent(typeof(ObjetosEscenario));
	
	
}

void OnTriggerStay(Collider collision)
{	
		// Overlaps count only while the sibling is unplaced, and not with the background, the
		// parent, or any object sharing that parent, so a piece never collides with its own parts.
		if(!objetoEscenario.colocada && 
			!collision.gameObject.tag.Equals("FondoEscenario") && 
			!System.Object.ReferenceEquals(collision.gameObject, gameObject.transform.parent.gameObject) && 
			!(collision.gameObject.transform.parent !=null && System.Object.ReferenceEquals(collision.gameObject.transform.parent.gameObject, gameObject.transform.parent.gameObject)))
	{
		scriptCrearPiezas.piezaColisionandoAlPonerla = true;
		
		ObjetosEscenario objEscenario = gameObject.transform.parent.gameObject.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario;
		
		objEscenario.colisionando = true;
		
		
		if(!bloqueoMaterial)
			meshRenderer.material = materialColision;
	}
}
void OnTriggerExit(Collider collision)
{
	if(!objetoEscenario.colocada && 
			!collision.gameObject.tag.Equals("FondoEscenario") && 
			!System.Object.ReferenceEquals(collision.gameObject, gameObject.transform.parent.gameObject) && 
			!(collision.gameObject.transform.parent !=null && System.Object.ReferenceEquals(collision.gameObject.transform.parent.gameObject, gameObject.transform.parent.gameObject)))
	{
		// Any exit clears the shared flags, even if another overlap remains; the next
		// OnTriggerStay for that overlap raises them again.
		scriptCrearPiezas.piezaColisionandoAlPonerla = false;
		
		ObjetosEscenario objEscenario = gameObject.transform.parent.gameObject.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario;
		
		objEscenario.colisionando = false;
		
		
		if(!bloqueoMaterial)
			meshRenderer.material = materialSinColision;
	}
}
void OnMouseDown()
{
	if(scriptCrearPiezas.SeleccionadoCualquierBotonBarra(2))
	{
		// This is the sibling's index in objetosCreados, matched by reference: with list [A, B,
		// hermano] it is 2.
		int pos = BuscarArray(scriptCrearPiezas.objetosCreados, hermanoAEliminar);
		
		scriptCrearPiezas.objetosCreados.RemoveAt(pos);
		scriptCrearPiezas.creandoPieza = false;
		Screen.showCursor = true;
		// Only horizontal planks lower the horizontal-piece count before both objects are
		// destroyed.
		if(gameObject.tag == "MaderaHorizontal")
			scriptConfigEscenario.numPiezasMaderaHorizontalesActuales--;
		
		Destroy(hermanoAEliminar);
		
		Destroy(gameObject);
	}
}
/// <summary>
/// Walks any enumerable of GameObjects and returns the first reference-equal index, or -1 when
/// nothing matches.
/// </summary>
public int BuscarArray(object array, object objetoBuscado)
{
	int cont = 0;
	
	foreach(GameObject gameObject in (IEnumerable)array)
	{
		if(gameObject == objetoBuscado)
			return cont;
		
		cont++;
	}
	
	return -1;
}

public void BloquearMaterialSinColision()
{
	// Setting the lock first keeps later OnTriggerStay calls from putting the collision material
	// back.
	bloqueoMaterial = true;
	meshRenderer.material = materialSinColision;
}

public void DesbloquearMaterialColision()
{
	bloqueoMaterial = false;
}

}
