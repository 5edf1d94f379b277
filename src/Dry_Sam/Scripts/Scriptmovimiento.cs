using System;
using UnityEngine;

[System.Serializable]
public class Scriptmovimiento : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (Input.GetKey(KeyCode.LeftArrow))
			((Component)this).rigidbody.AddForce(-10, 0, 0);
		
		if (Input.GetKey(KeyCode.RightArrow))
			((Component)this).rigidbody.AddForce(10, 0, 0);
		
		if (Input.GetKey(KeyCode.UpArrow))
			((Component)this).rigidbody.AddForce(0, 0, 10);
		
		if (Input.GetKey(KeyCode.DownArrow))
			((Component)this).rigidbody.AddForce(0, 0, -10);
	}

	public virtual void Main()
	{
	}
}
