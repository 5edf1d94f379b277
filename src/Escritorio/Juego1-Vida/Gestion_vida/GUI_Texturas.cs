/*
 * Draws tex on each GUI pass at depth profundidad, and resolves any position or size below -1 as
 * an offset from the screen's right or bottom edge.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class GUI_Texturas : MonoBehaviour
{
	public int profundidad = 0;
	public Texture tex = null;
	public int x = 0;
	public int y = 0;
	public int size_x = 0;
	public int size_y = 0;


	public virtual void OnGUI()
	{
		GUI.depth = profundidad;
		PosicionamientoDinamicoSegunPantalla();
		GUI.DrawTexture(new Rect(x,y,size_x,size_y),tex);
	}

	public virtual void PosicionamientoDinamicoSegunPantalla()
	{
		// The field itself is overwritten, so x = -50 on an 800-wide screen becomes 750 and stays
		// 750 on later passes.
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
