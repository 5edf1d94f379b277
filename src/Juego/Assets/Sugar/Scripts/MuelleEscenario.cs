/*
 * Gives a player's rigidbody the set force once, as it enters this trigger.
 */
using UnityEngine;

public class MuelleEscenario : MonoBehaviour {
	
	public Vector3 fuerza;
	
	void OnTriggerEnter(Collider colli)
	{
		if(colli.gameObject.tag.Equals("Player"))
		{
			colli.gameObject.rigidbody.AddForce(fuerza);
		}
	}
}
