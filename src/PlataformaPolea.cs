/*
 * Lowers a walkway while a VigaVertical piece stays inside this trigger and raises it back when
 * the piece leaves. CalculoMovimiento sets the target drop movimiento from the trigger events.
 * Each Update first purges destroyed pieces, then MoverPolea moves objetoPasarela toward
 * posicionOriginalY - movimiento at velocidadPlataforma units per second. Update does nothing
 * while the piece menu is frozen for modification.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class PlataformaPolea : MonoBehaviour
{
	public GameObject objetoPasarela;
	public float movimiento;
	public float movimientoMaximo = 8;
	public int velocidadPlataforma = 3;
	public float movimientoActual = 0;
	public int cosasEncima = 0;
	/// <summary>
	/// Rest height, taken in Start from the parent's y rather than from objetoPasarela.
	/// </summary>
	public float posicionOriginalY;
	public CrearPiezas_Iphone crearPiezasIphone;
	/// <summary>
	/// Centre offset owed back to the parent's BoxCollider: 0.1 is added each time it is lowered,
	/// and the sum is restored on the next contact.
	/// </summary>
	public float deboYBoxCollider;
	public ListU objetosTocando;
	
	
	public virtual void Start()
	{
		objetosTocando = new ListU();
		posicionOriginalY = this.transform.parent.transform.position.y;
	}
	
	
	public virtual void Update() {
	    if (crearPiezasIphone.congelarMenuPorModificacion)
	    {
	    	return;
	    }
		Eliminados();
		MoverPolea();
	}
	
	public virtual void OnTriggerStay(Collider collider) {
		CalculoMovimiento(true, collider.gameObject);
	}

	public virtual void OnTriggerExit(Collider collider) {
		CalculoMovimiento(false, collider.gameObject);
	}

	public virtual void Eliminados() {
		var i = 0;
		var indicesEliminados = new UnityScript.Lang.Array();
		// Unity reports destroyed objects as equal to null; their indices are shifted down by the
		// count already removed, so nulls at 1 and 3 remove 1, then 2.
		foreach(GameObject obj in objetosTocando.array) {
			if(obj == null) {
				var cont = i;
				indicesEliminados.Add(cont);
			}
			i++;
		}
		var quitados = 0;
		foreach(int indice in indicesEliminados) {
		    Debug.Log("Eliminados"+indicesEliminados.length);
			objetosTocando.RemoveAt(indice - quitados++);
			if(objetosTocando.Size() == 0 && indice == indicesEliminados.length - 1) {
			    movimiento = 0;
			    DisminuyoBoxColliderPlataforma();
			}
		}
	}
	
	public virtual void MoverPolea() {
		// With a drop set, the walkway steps toward the target and snaps onto it when a step would
		// overshoot; a walkway at rest 5 with drop 8 and speed 3 reaches -3 after about 2.7 s.
		if(movimiento > 0) {
			if(posicionOriginalY - movimiento < objetoPasarela.transform.position.y) {
				var posicion = objetoPasarela.transform.position;
				posicion.y -= velocidadPlataforma*Time.deltaTime;
				objetoPasarela.transform.position = posicion;

				if(objetoPasarela.transform.position.y < posicionOriginalY - movimiento) {
					var posicionLimite = objetoPasarela.transform.position;
					posicionLimite.y = posicionOriginalY-movimiento;
					objetoPasarela.transform.position = posicionLimite;
				}
			}
			else if(posicionOriginalY - movimiento > objetoPasarela.transform.position.y){
				var posicion = objetoPasarela.transform.position;
				posicion.y += velocidadPlataforma*Time.deltaTime;
				objetoPasarela.transform.position = posicion;

				if(objetoPasarela.transform.position.y > posicionOriginalY - movimiento) {
					var posicionLimite = objetoPasarela.transform.position;
					posicionLimite.y = posicionOriginalY-movimiento;
					objetoPasarela.transform.position = posicionLimite;
				}
			}
		}
		else {
			// With no drop, it rises at the same speed when below rest, but snaps straight back
			// when above.
			if(posicionOriginalY > objetoPasarela.transform.position.y) {
				var posicion = objetoPasarela.transform.position;
				posicion.y += velocidadPlataforma*Time.deltaTime;
				objetoPasarela.transform.position = posicion;
			}
			else if(posicionOriginalY < objetoPasarela.transform.position.y) {
				var posicion = objetoPasarela.transform.position;
				posicion.y = posicionOriginalY;
				objetoPasarela.transform.position = posicion;
			}
		}
	}
	
	public virtual void CalculoMovimiento(bool tipo, GameObject obj) {
		// Events are ignored while a piece is being placed and for any tag but VigaVertical.
		if(crearPiezasIphone.creandoPieza || obj.tag != "VigaVertical") {
			return;
		}
		if(tipo) {
			movimiento = movimientoMaximo;
			objetosTocando.Add(obj);
			AumentoBoxColliderPlataforma();
		}
		else {
			movimiento = 0;
			objetosTocando.Remove(obj);
			DisminuyoBoxColliderPlataforma();
		}
	}
	
	
	public virtual void AumentoBoxColliderPlataforma() 
	{
		var centro = ((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center;
		centro.y += deboYBoxCollider;
		((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center = centro;
		deboYBoxCollider = 0;
	}

	public virtual void DisminuyoBoxColliderPlataforma()
	{
	    var centro = ((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center;
		centro.y = -0.1f;
		((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center = centro;
		deboYBoxCollider+=0.1f;
	}
	
	public virtual void Main()
	{
	}
	
	 
}
