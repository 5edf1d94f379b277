/*
 * Each press of a left or right arrow applies one force of velocidad along x, and holding the key
 * adds no more. Space destroys pruebasam2's object. Once it is destroyed, Unity's null comparison
 * treats it as null.
 */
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
			rigidbody.AddForce(new Vector3(-velocidad, 0, 0));
		
		if (Input.GetKeyDown(KeyCode.RightArrow))
			rigidbody.AddForce(new Vector3(velocidad, 0, 0));
		
		if (Input.GetKeyDown(KeyCode.Space) && pruebasam2 != null)
			pruebasam2.Destruir();
	}

	public virtual void Destruir()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
