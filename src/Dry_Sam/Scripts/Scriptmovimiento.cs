/*
 * While an arrow key is held, each physics step pushes the rigidbody with a force of 10 along ±x
 * or ±z. Opposite keys held together cancel out.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Scriptmovimiento : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		if (Input.GetKey(KeyCode.LeftArrow))
			rigidbody.AddForce(-10, 0, 0);
		
		if (Input.GetKey(KeyCode.RightArrow))
			rigidbody.AddForce(10, 0, 0);
		
		if (Input.GetKey(KeyCode.UpArrow))
			rigidbody.AddForce(0, 0, 10);
		
		if (Input.GetKey(KeyCode.DownArrow))
			rigidbody.AddForce(0, 0, -10);
	}

	public virtual void Main()
	{
	}
}
