/*
 * Spins this object around its forward axis every frame, and stops while a horizontal or vertical
 * beam touches it. Collision callbacks record the touching beams in a dictionary and clear the
 * stop flag when one leaves.
 */
using UnityEngine;
using System.Collections.Generic;

public class Molinillo : MonoBehaviour {

private Dictionary<GameObject,GameObject> objetosColisionando;
public int velocidad;

public bool parar;

public CrearPiezas_Iphone crearPiezas;

public Molinillo()
{
	objetosColisionando = new Dictionary<GameObject,GameObject>();
	velocidad = 5;
}

// Update is called once per frame
void Update () 
{
	if(crearPiezas.congelarMenuPorModificacion) return;
	
	// It keeps turning unless parar is set and a recorded beam still exists. velocidad is in
	// degrees per second.
	if(!parar || !ExisteAlgunoTocando())
		transform.Rotate(Vector3.forward * velocidad * Time.deltaTime);
}

void OnCollisionStay(Collision colli)
{
	Pararse(colli.gameObject);
}


void OnCollisionExit(Collision colli)
{
	Despararse(colli.gameObject);
}

public void Pararse(GameObject go)
{
	
		if(string.Equals(go.tag, "VigaHorizontal") ||
			string.Equals(go.tag, "VigaVertical"))
		{
			parar = true;
			if(!objetosColisionando.ContainsKey(go))
				objetosColisionando.Add(go, go);
		}
}
public void Despararse(GameObject go)
{
	if(string.Equals(go.tag, "VigaHorizontal") ||
	string.Equals(go.tag, "VigaVertical"))
	{
		parar = false;	
		objetosColisionando.Remove(go);
	}
}

public bool ExisteAlgunoTocando()
{
	foreach(GameObject go in objetosColisionando.Values)
	{
		// Destroyed beams compare equal to null, so stale entries do not count as touching.
		if(go != null)
		{
			Debug.Log("ENTRA");
			return true;
		}
	}
	return false;
}
}
