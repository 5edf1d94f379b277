/*
 * When an object tagged "Player" enters this trigger, moves it to a set position and clears its
 * linear and angular velocity. It then stores the new height, truncated to an int (3.7 becomes 3),
 * as the character's fall start height, and applies a fixed force. Last, it moves the main camera
 * to a set Y.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class Teletransporte : MonoBehaviour
{
	public Vector3 posicionATeletransportar;
	public Vector3 fuerzaAEjercer;
	public float camaraMoverY;
	public GameObject camara;
	public SpriteNumEjecuciones Azucarillos;
	public virtual void  OnTriggerEnter (Collider collider)
	{
		if (collider.gameObject.tag == "Player") {
			collider.gameObject.transform.position = posicionATeletransportar;
			collider.gameObject.rigidbody.velocity = new Vector3(0, 0, 0);
			collider.gameObject.rigidbody.angularVelocity = new Vector3(0, 0, 0);
			((PersonajePrincipal)collider.gameObject.GetComponent("PersonajePrincipal")).alturaInicioCaida = (int)posicionATeletransportar.y;
			// Velocities were zeroed just before this, so the force acts from rest and momentum
			// from before the jump adds nothing.
			collider.gameObject.rigidbody.AddForce (fuerzaAEjercer);
			Vector3 posicionCamara = Camera.main.transform.position;
			posicionCamara.y = camaraMoverY;
			Camera.main.transform.position = posicionCamara;
		}
	}
	public virtual void  Main ()
	{
	}
}
