/*
 * Each frame, this shows ConfigEscenario.mordiguitosSalvados as digit textures on GUITextures. It
 * splits the number into cifras, least significant digit first, and then fills cifrasObjetos from
 * the most significant end.
 */
using System;
using UnityEngine;

[Serializable]
public class ContadorSavedMordis : MonoBehaviour
{
	public GUITexture[] cifrasObjetos;
	public Texture[] texturaNumeros;
	/// <summary>
	/// Index 0 holds the units digit. It needs at least as many entries as cifrasObjetos.
	/// </summary>
	public int[] cifras;
	public bool ponertodo999;
	public virtual void Update ()
	{
		int mordis = ConfigEscenario.mordiguitosSalvados;
		int posCifra = 0;
		// Worked example with three digit objects and a value of 47: the loop stores 7 in
		// cifras[0], leaves 4, and exits. Then 4 goes into cifras[1]. The objects get cifras[2],
		// cifras[1] and cifras[0] in that order.
		while (mordis >= 10) {
			// If the value still has more digits when the last slot is reached, the flag is set.
			// For 1234, cifras[2] would get 12, so every digit is shown as 9 instead.
			if (posCifra == cifrasObjetos.Length - 1) {
				ponertodo999 = true;
				break;
			}
			cifras [posCifra] = mordis % 10;
			mordis /= 10;
			posCifra++;
		}
		cifras [posCifra] = mordis;
		posCifra = cifras.Length - 1;
		NumeroSuperaNumTexturas ();
		foreach (GUITexture cifraObjeto in cifrasObjetos) {
			cifraObjeto.texture = texturaNumeros [cifras [posCifra]];
			posCifra--;
		}
	}

	public virtual void NumeroSuperaNumTexturas ()
	{
		if (ponertodo999) {
			for (int i = 0; i < cifras.Length; i++) {
				cifras [i] = 9;
			}
		}
	}

	public virtual void Main ()
	{
	}
}
