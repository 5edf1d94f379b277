/*
 * Unity component whose only method, Main, is empty and does nothing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CrearPiezas : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
