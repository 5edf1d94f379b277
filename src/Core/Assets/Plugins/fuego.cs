/*
 * A fire trigger that kills the Player on contact unless a beam tagged VigaHorizontal or
 * VigaVertical overlaps it. Its particles show only while no beam does, and its collider is off
 * while a piece is being created.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
public class Fuego : MonoBehaviour {
	
	public Hashtable objetosColisionando = new Hashtable();
	public GameObject fuegoParticulas;
	
	public CrearPiezas_Iphone juego;

	void Update () 
	{
		if(juego.creandoPieza)
		collider.enabled = false;
		else
		collider.enabled = true;
		
		if(!ExisteAlgunoTocando())
		fuegoParticulas.SetActiveRecursively(true);
		else
		fuegoParticulas.SetActiveRecursively(false);
		
	}
	
	void OnTriggerEnter(Collider colli)
	{
		if(colli.gameObject.tag == "VigaHorizontal" || colli.gameObject.tag == "VigaVertical" )
		{
			if(!objetosColisionando.ContainsKey(colli.gameObject))
			objetosColisionando.Add(colli.gameObject,colli.gameObject);
		}
		if(colli.gameObject.tag == "Player" && !ExisteAlgunoTocando())
		((PersonajePrincipal) colli.gameObject.GetComponent(typeof(PersonajePrincipal))).Morir();
	}
	
	void OnTriggerExit(Collider colli)
	{
		if(colli.gameObject.tag == "VigaHorizontal" || colli.gameObject.tag == "VigaVertical" )
		{
			objetosColisionando.Remove(colli.gameObject);
		}
	}
	
	public bool ExisteAlgunoTocando()
	{
		foreach(GameObject objeto in objetosColisionando.Values)
		{
			// A beam destroyed while inside never triggers an exit, but it then compares equal to
			// null, so it no longer counts.
			if(!objeto.Equals(null))
				return true;
		}
		return false;
	}
}
