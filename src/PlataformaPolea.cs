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
	public float posicionOriginalY;
	public CrearPiezas_Iphone crearPiezasIphone;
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
		var cos = new UnityScript.Lang.Array();
		foreach(GameObject obj in objetosTocando.array) {
			if(obj == null) {
				var cont = i;
				cos.Add(cont);
			}
			i++;
		}
		var quitados = 0;
		foreach(int indice in cos) {
		    Debug.Log("Eliminados"+cos.length);
			objetosTocando.RemoveAt(indice - quitados++);
			if(objetosTocando.Size() == 0 && indice == cos.length - 1) {
			    movimiento = 0;
			    DisminuyoBoxColliderPlataforma();
			}
		}
	}
	
	public virtual void MoverPolea() {
		if(movimiento > 0) {
			if(posicionOriginalY - movimiento < objetoPasarela.transform.position.y) {
				var tempora = objetoPasarela.transform.position;
				tempora.y = objetoPasarela.transform.position.y-(velocidadPlataforma*Time.deltaTime);
				objetoPasarela.transform.position = tempora;

				if(objetoPasarela.transform.position.y < posicionOriginalY - movimiento) {
					var tem = objetoPasarela.transform.position;
					tem.y = posicionOriginalY-movimiento;
					objetoPasarela.transform.position = tem;
				}
			}
			else if(posicionOriginalY - movimiento > objetoPasarela.transform.position.y){
				var tempora = objetoPasarela.transform.position;
				tempora.y = objetoPasarela.transform.position.y+(velocidadPlataforma*Time.deltaTime);
				objetoPasarela.transform.position = tempora;

				if(objetoPasarela.transform.position.y > posicionOriginalY - movimiento) {
					var tem = objetoPasarela.transform.position;
					tem.y = posicionOriginalY-movimiento;
					objetoPasarela.transform.position = tem;
				}
			}
		}
		else {
			if(posicionOriginalY > objetoPasarela.transform.position.y) {
				var tempora = objetoPasarela.transform.position;
				tempora.y = objetoPasarela.transform.position.y+(velocidadPlataforma*Time.deltaTime);
				objetoPasarela.transform.position = tempora;
			}
			else if(posicionOriginalY < objetoPasarela.transform.position.y) {
				var tempora = objetoPasarela.transform.position;
				tempora.y = posicionOriginalY;
				objetoPasarela.transform.position = tempora;
			}
		}
	}
	
	public virtual void CalculoMovimiento(bool tipo, GameObject obj) {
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
		var temporalmio = ((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center;
		temporalmio.y = ((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center.y + deboYBoxCollider;
		((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center = temporalmio;
		deboYBoxCollider = 0;
	}

	public virtual void DisminuyoBoxColliderPlataforma()
	{
	    var temporalmio = ((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center;
		temporalmio.y = -0.1f;
		((BoxCollider)this.transform.parent.gameObject.GetComponent(typeof(BoxCollider))).center = temporalmio;
		deboYBoxCollider+=0.1f;
	}
	
	public virtual void Main()
	{
	}
	
	 
}
