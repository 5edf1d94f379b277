/*
 * Rotates a pulley walkway toward rotarMaximo while the linked button is pressed and back toward
 * rotarMinimo otherwise. Each limit is snapped once reached.
 */
using UnityEngine;

public class PasrelaPolea : MonoBehaviour {
	
	public int rotarMaximo = 100;
	public int rotarMinimo = 0;
	public Vector3 vectorRotacion = new Vector3(0,0,1);
	public int vel = 20;
	public BotonPulsar scriptBoton;
	
	// Update is called once per frame
	void Update () {
		if(scriptBoton.pulsado){
			// Once z reaches or overshoots the maximum, it is set back to exactly rotarMaximo.
			if(transform.gameObject.transform.localEulerAngles.z < rotarMaximo)
			{
				transform.gameObject.transform.Rotate(vectorRotacion * Time.deltaTime * vel);
			}
			else
			{
					Vector3 rot = transform.gameObject.transform.localEulerAngles; 
					rot.z = rotarMaximo;
					transform.gameObject.transform.localEulerAngles = rot;
				}
		}
		else
		{
			// z reads in 0–360, so a step below 0 wraps: -1 reads 359, which fails the 250 bound
			// and snaps to rotarMinimo.
			if(transform.gameObject.transform.localEulerAngles.z > rotarMinimo && 
				transform.gameObject.transform.localEulerAngles.z < 250)
			{
				transform.gameObject.transform.Rotate(vectorRotacion * Time.deltaTime*(-vel));
			}
			else{
				Vector3 rot = transform.gameObject.transform.localEulerAngles; 
				rot.z = rotarMinimo;
				transform.gameObject.transform.localEulerAngles = rot;
			}
		}
	}
}
