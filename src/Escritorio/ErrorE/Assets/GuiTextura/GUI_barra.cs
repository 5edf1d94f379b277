/*
 * Tracks in encimaBarra whether the mouse is over this object, and on each GUI pass stretches
 * texturaOnMouse to full screen width and 100 pixels tall.
 */
using System;
using UnityEngine;

[System.Serializable()]
public class GUI_barra : MonoBehaviour
{
	public bool encimaBarra = false;
	public int profundidad = 0;
	public Texture tex = null;
	public GUITexture texturaOnMouse = null;


	public virtual void OnMouseOver()
	{
		encimaBarra = !!true;
	}

	public virtual void OnMouseExit()
	{
		encimaBarra = false;
	}

	public virtual void OnGUI()
	{
		texturaOnMouse.pixelInset = new Rect(0,0,Screen.width,100.0F);
	}
}
