/*
 * Shows a fixed three-digit figure chosen by numVeces: 0 gives 100, 1 gives 075, 2 gives 050, 3
 * gives 025, and anything above 3 gives 000. A negative count leaves the digits unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class ContadorMuertePlay : MonoBehaviour
{
	public GUITexture[] cifras;
	public Texture[] texturaNumeros;
	public  ContadorMuertePlay ()
	{
		// One slot per digit, hundreds first: for numVeces 1, slots 0 to 2 get the textures at
		// indices 0, 7 and 5.
		cifras = new GUITexture[3];
	}

	public virtual void ScoreMuertePlay (int numVeces)
	{
		if (numVeces == 0) {
			cifras [0].texture = texturaNumeros [1];
			cifras [1].texture = texturaNumeros [0];
			cifras [2].texture = texturaNumeros [0];
		}
		if (numVeces == 1) {
			cifras [0].texture = texturaNumeros [0];
			cifras [1].texture = texturaNumeros [7];
			cifras [2].texture = texturaNumeros [5];
		}
		if (numVeces == 2) {
			cifras [0].texture = texturaNumeros [0];
			cifras [1].texture = texturaNumeros [5];
			cifras [2].texture = texturaNumeros [0];
		}
		if (numVeces == 3) {
			cifras [0].texture = texturaNumeros [0];
			cifras [1].texture = texturaNumeros [2];
			cifras [2].texture = texturaNumeros [5];
		}
		if (numVeces > 3) {
			cifras [0].texture = texturaNumeros [0];
			cifras [1].texture = texturaNumeros [0];
			cifras [2].texture = texturaNumeros [0];
		}
	}

	public virtual void Main ()
	{
	}
}
