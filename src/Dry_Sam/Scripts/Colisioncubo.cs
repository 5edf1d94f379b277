/*
 * When a collider tagged "bola" enters this trigger, cubo is flattened to a y scale of 0.25 at y
 * 0.125 and losaPulsada flips. When it leaves, cubo returns to a y scale of 0.5 at y 0.25.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Colisioncubo : MonoBehaviour
{
	public GameObject cubo;
	public bool losaPulsada;

	public virtual void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "bola")
		{
			Debug.Log("COLISIONA BOLA" + collision.gameObject.tag);
			var localScale = cubo.transform.localScale;
			
			localScale.y = 0.25f;
			cubo.transform.localScale = localScale;
			var position = cubo.transform.position;
			
			position.y = 0.125f;
			cubo.transform.position = position;
			// The flag flips on every entry and is not reset on exit, so successive entries
			// alternate it. pared reads it to move its wall.
			losaPulsada = !losaPulsada;
		}
	}

	public virtual void OnTriggerExit(Collider collision)
	{
		if (collision.gameObject.tag == "bola")
		{
			Debug.Log("SALE BOLA" + collision.gameObject.tag);
			var localScale = cubo.transform.localScale;
			
			localScale.y = 0.5f;
			cubo.transform.localScale = localScale;
			var position = cubo.transform.position;
			
			position.y = 0.25f;
			cubo.transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
