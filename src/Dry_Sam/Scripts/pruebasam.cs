using System;
using UnityEngine;

[System.Serializable]
public class pruebasam : MonoBehaviour
{
	public int velocidad;
	public pruebasam pruebasam2;

	public pruebasam()
	{
		velocidad = 30;
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.LeftArrow))
			((Component)this).rigidbody.AddForce(new Vector3(-velocidad, 0, 0));
		
		if (Input.GetKeyDown(KeyCode.RightArrow))
			((Component)this).rigidbody.AddForce(new Vector3(velocidad, 0, 0));
		
		if (Input.GetKeyDown(KeyCode.Space) && (UnityEngine.Object)pruebasam2 != (UnityEngine.Object)null)
			pruebasam2.Destruir();
	}

	public virtual void Destruir()
	{
		UnityEngine.Object.Destroy((UnityEngine.Object)((Component)this).gameObject);
	}

	public virtual void Main()
	{
	}
}
