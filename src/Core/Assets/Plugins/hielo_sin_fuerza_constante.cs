/*
 * Turns off the Player's ConstantForce while touching and again on leaving; nothing here turns it
 * back on.
 */
using UnityEngine;
[System.Serializable]
public class HieloSinFuerzaConstante : MonoBehaviour {
	
	void OnCollisionStay(Collision colli)
	{
		if(colli.gameObject.tag == "Player")
			colli.gameObject.constantForce.enabled=false;
	}
	
	void OnCollisionExit(Collision colli)
	{
		if(colli.gameObject.tag == "Player")
			colli.gameObject.constantForce.enabled=false;
	}
}
