/*
 * While a beam tagged Viga stays inside this trigger and the magnet is not stuck, the magnet's
 * body is pulled toward that beam each physics step.
 */
using UnityEngine;

public class ImanInfluencia : MonoBehaviour {
	
	public GameObject imanObject;
	public int fuerzaIman = 5;
	public Iman scriptIman;
	
	void OnTriggerStay(Collider collision)
	{
		if(!scriptIman.pegado && collision.gameObject.tag == "Viga")
		{
			Vector3 diferencia = collision.gameObject.transform.position - imanObject.transform.position;
			// Normalizing keeps the pull at fuerzaIman however far the beam is. Applying it at the
			// beam's position can also turn the magnet.
			imanObject.rigidbody.AddForceAtPosition(diferencia.normalized * fuerzaIman, collision.gameObject.transform.position);
		}
	}
}
