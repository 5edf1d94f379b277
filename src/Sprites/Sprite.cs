using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class Sprite : MonoBehaviour
{
	// Creamos un array publico que acepta las texturas a usar
	public Texture2D[] frames;
	public float framesPorSegundo;
	public int index;
	public bool ciclo;
	public Sprite ()
	{
		framesPorSegundo = 10f;
	}
	// Update is called once per frame
	public virtual void  Update ()
	{
		index = (int)(Time.time * framesPorSegundo);
		index = index % frames.Length;
		renderer.material.mainTexture = frames[index];
		if (index == frames.Length - 1)
			ciclo = true;
		else
			ciclo = false;
	}
	
	public virtual void  Main ()
	{
	}
}
