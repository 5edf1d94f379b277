using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable()]
public class GUI_barra : MonoBehaviour
{
	public bool encimaBarra = (bool)false;
	public int profundidad = (int)0;
	public Texture tex = (Texture)null;
	public GUITexture texturaOnMouse = (GUITexture)null;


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
		texturaOnMouse.pixelInset = new Rect((float)0,(float)0,(float)Screen.width,100.0F);
	}
}
