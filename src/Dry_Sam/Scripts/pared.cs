/*
 * Slides this object along z at velocidadPared units per second. It moves toward finalPosicionZ
 * while scriptLosa.losaPulsada is set, and back toward inicioPosicionZ otherwise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class pared : MonoBehaviour
{
	public int inicioPosicionZ;
	public int finalPosicionZ;
	public int velocidadPared;
	public Colisioncubo scriptLosa;

	public pared()
	{
		inicioPosicionZ = 3;
		finalPosicionZ = -2;
		velocidadPared = 1;
	}

	public virtual void FixedUpdate()
	{
		if (scriptLosa.losaPulsada)
		{
			// The bound is checked before each move, so the last step can pass it by up to one
			// step's distance.
			if (transform.position.z > finalPosicionZ)
			{
				var posicion = transform.position;
				posicion.z -= Time.deltaTime * velocidadPared;
				transform.position = posicion;
			}
		}
		else if (transform.position.z < inicioPosicionZ)
		{
			var posicion = transform.position;
			posicion.z += Time.deltaTime * velocidadPared;
			transform.position = posicion;
		}
	}

	public virtual void Main()
	{
	}
}
