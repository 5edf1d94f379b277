/*
 * As soon as this component starts, it loads the scene whose build index is stored in nivel.
 */
using System;
using UnityEngine;

[Serializable]
public class CargarNivelBasico : MonoBehaviour
{
	public int nivel;

	public virtual void Start ()
	{
		Application.LoadLevel (nivel);
	}

	public virtual void Main ()
	{
	}
}
