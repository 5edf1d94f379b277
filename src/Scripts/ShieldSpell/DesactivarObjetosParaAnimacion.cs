/*
 * Activar marks the linked EsperaInicialLogo's intro as finished by setting its introFinalizo flag
 * to true.
 */
using UnityEngine;

[System.Serializable]
public class DesactivarObjetosParaAnimacion : MonoBehaviour {
	public EsperaInicialLogo esperaInicialLogo;
	
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	public virtual void Activar(){
		esperaInicialLogo.introFinalizo = true;	
	}
	
	public virtual void Main(){
	}
}
