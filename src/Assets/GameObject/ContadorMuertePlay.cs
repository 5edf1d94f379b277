using System;
using UnityEngine;

[Serializable]
public class ContadorMuertePlay : MonoBehaviour
{
	public GUITexture[] cifras;
	public Texture[] texturaNumeros;
	public  ContadorMuertePlay ()
	{
		cifras = new GUITexture[3];
	}

	public virtual void ScoreMuertePlay (int num)
	{
		if (num == 0) {
			((GUITexture)cifras [0]).texture = texturaNumeros [1];
			((GUITexture)cifras [1]).texture = texturaNumeros [0];
			((GUITexture)cifras [2]).texture = texturaNumeros [0];
		}
		if (num == 1) {
			((GUITexture)cifras [0]).texture = texturaNumeros [0];
			((GUITexture)cifras [1]).texture = texturaNumeros [7];
			((GUITexture)cifras [2]).texture = texturaNumeros [5];
		}
		if (num == 2) {
			((GUITexture)cifras [0]).texture = texturaNumeros [0];
			((GUITexture)cifras [1]).texture = texturaNumeros [5];
			((GUITexture)cifras [2]).texture = texturaNumeros [0];
		}
		if (num == 3) {
			((GUITexture)cifras [0]).texture = texturaNumeros [0];
			((GUITexture)cifras [1]).texture = texturaNumeros [2];
			((GUITexture)cifras [2]).texture = texturaNumeros [5];
		}
		if (num > 3) {
			((GUITexture)cifras [0]).texture = texturaNumeros [0];
			((GUITexture)cifras [1]).texture = texturaNumeros [0];
			((GUITexture)cifras [2]).texture = texturaNumeros [0];
		}
	}

	public virtual void Main ()
	{
	}
}
