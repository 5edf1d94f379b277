/*
 * Bobs gameO up and down: each fixed step moves it vertically by deltaTime times velMovimiento,
 * and once the time counter reaches maxVariacion it resets the counter and reverses direction.
 */
using UnityEngine;

[System.Serializable]
public class GUI_ArrowBaja : MonoBehaviour {
	
	public GameObject gameO;
	public float maxVariacion = 0.05f;
	public bool sentidoArriba = true;
	public float velMovimiento = 0.07f;
	
	private float variacionActual;
	
	public virtual void FixedUpdate () {
		
		if(maxVariacion <= variacionActual){
			 variacionActual = 0;
			 sentidoArriba = !sentidoArriba;
		}
		
		
		if(sentidoArriba){
			Vector3 posicion = gameO.transform.position;
			posicion.y = gameO.transform.position.y + Time.deltaTime*velMovimiento;
			gameO.transform.position = posicion;
		}
		else{
			Vector3 posicion = gameO.transform.position;
			posicion.y = gameO.transform.position.y - Time.deltaTime*velMovimiento;
			gameO.transform.position = posicion;
		}
		
		// The counter grows at 0.2 per second, so with maxVariacion 0.05 each direction lasts
		// about 0.25 seconds.
		variacionActual += (Time.deltaTime * 0.2f);
	}
	
	public void Main() {
	}
}
