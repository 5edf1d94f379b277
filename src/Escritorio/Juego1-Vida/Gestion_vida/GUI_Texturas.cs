using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class GUI_Texturas : MonoBehaviour
{
	public int profundidad = (int)0;
	public Texture tex = (Texture)null;
	public int x = (int)0;
	public int y = (int)0;
	public int size_x = (int)0;
	public int size_y = (int)0;


	public virtual void OnGUI()
	{
		GUI.depth = profundidad;
		PosicionamientoDinamicoSegunPantalla();
		GUI.DrawTexture(new Rect((float)x,(float)y,(float)size_x,(float)size_y),tex);
	}

	public virtual void PosicionamientoDinamicoSegunPantalla()
	{
		if (x < -1)
		{
			x = Screen.width + x;
		}
		if (y < -1)
		{
			y = Screen.height + y;
		}
		if (size_x < -1)
		{
			size_x = Screen.width + size_x;
		}
		if (size_y < -1)
		{
			size_y = Screen.height + size_y;
		}
	}
}
