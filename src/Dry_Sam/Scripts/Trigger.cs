/*
 * Logs the tag of every collider inside this trigger, once per physics step.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Trigger : MonoBehaviour
{
	public virtual void OnTriggerStay(Collider c)
	{
		Debug.Log("D " + c.tag);
	}

	public virtual void Main()
	{
	}
}
