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
			if (((Component)this).transform.position.z > finalPosicionZ)
			{
				var nuevaZ = ((Component)this).transform.position.z - (Time.deltaTime * velocidadPared);
				var posicion = ((Component)this).transform.position;
				posicion.z = nuevaZ;
				((Component)this).transform.position = posicion;
			}
		}
		else if (((Component)this).transform.position.z < inicioPosicionZ)
		{
			var nuevaZ = ((Component)this).transform.position.z + (Time.deltaTime * velocidadPared);
			var posicion = ((Component)this).transform.position;
			posicion.z = nuevaZ;
			((Component)this).transform.position = posicion;
		}
	}

	public virtual void Main()
	{
	}
}
