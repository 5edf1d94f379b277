/*
 * When a body tagged Player collides with this collider, it is killed through
 * PersonajePrincipal.Morir; other collisions do nothing.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class ZonaDeMuerte : MonoBehaviour
{
	public virtual void  OnCollisionEnter (Collision colli)
	{
		if (colli.gameObject.tag == "Player")
			((PersonajePrincipal)colli.gameObject.GetComponent("PersonajePrincipal")).Morir();
	}
	public virtual void  Main ()
	{

	}
}
