/*
 * Flags a spring piece as colliding while any non-background collider stays in its trigger. It
 * sets the creator's piezaColisionandoAlPonerla flag and the parent's colisionando flag, and shows
 * the collision material. Exit clears both flags and restores the material cached in Start.
 */
using UnityEngine;
using System.Collections;

public class MuelleHijoBorrar : MonoBehaviour {

	public GameObject juego;
	public CrearPiezas_Iphone scriptCrearPiezas;
	public ConfigEscenario scriptConfigEscenario;
	public GameObject hermanoAEliminar;
	
	public Material materialColision;	private Material materialSinColision;	private MeshRenderer meshRenderer;

void Start () 
{
	juego = GameObject.Find("_Juego");
	
	scriptCrearPiezas = (CrearPiezas_Iphone)juego.GetComponent(typeof(CrearPiezas_Iphone));
	scriptConfigEscenario = (ConfigEscenario)GameObject.Find("_ConfigEscenario").GetComponent(typeof(ConfigEscenario));
	
	meshRenderer = GetComponent(typeof(MeshRenderer)) as MeshRenderer;
	materialSinColision = meshRenderer.material;
}

void OnTriggerStay(Collider collision)
{	
	// Unlike the plank version, only the background is ignored, so the piece's own parent and
	// siblings also count as collisions.
	if(!collision.gameObject.tag.Equals("FondoEscenario"))
	{
		scriptCrearPiezas.piezaColisionandoAlPonerla = true;
		
		ObjetosEscenario objEscenario = gameObject.transform.parent.gameObject.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario;
		
		objEscenario.colisionando = true;
		
		
		meshRenderer.material = materialColision;
	}
}
void OnTriggerExit(Collider collision)
{
	if(!collision.gameObject.tag.Equals("FondoEscenario"))
	{
		scriptCrearPiezas.piezaColisionandoAlPonerla = false;
		
		ObjetosEscenario objEscenario = gameObject.transform.parent.gameObject.GetComponent(typeof(ObjetosEscenario)) as ObjetosEscenario;
		
		objEscenario.colisionando = false;
		
		meshRenderer.material = materialSinColision;
	}
}
/// <summary>
/// Linear reference search returning the first matching index, or -1.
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


}
