/*
 * Shows the score to be added, scoreASumar, on digit textures, but only while
 * ConfigEscenario.resumenScore is set. It also turns on the extra texturasAActivar. The digit
 * splitting and the all-9 overflow rule work the same way as in the other counters.
 */
using System;
using UnityEngine;

[Serializable]
public class ContadorScoreResumen : MonoBehaviour
{
	public GUITexture[] cifrasObjetos;
	public GUITexture[] texturasAActivar;
	public Texture[] texturaNumeros;
	public int[] cifras;
	public bool ponertodo999;
	public ConfigEscenario scriptConfigEscenario;
	public virtual void Update ()
	{
		// scriptConfigEscenario must be assigned in the inspector, because nothing here looks it
		// up. Until resumenScore is true, nothing is drawn or enabled.
		if (!scriptConfigEscenario.resumenScore) {
			return;
		}
		int score = scriptConfigEscenario.scoreASumar;
		int posCifra = 0;
		while (score >= 10) {
			if (posCifra == cifrasObjetos.Length - 1) {
				ponertodo999 = true;
				break;
			}
			cifras [posCifra] = score % 10;
			score /= 10;
			posCifra++;
		}
		cifras [posCifra] = score;
		posCifra = cifras.Length - 1;
		NumeroSuperaNumTexturas ();
		foreach (GUITexture cifraObjeto in cifrasObjetos) {
			cifraObjeto.texture = texturaNumeros [cifras [posCifra]];
			posCifra--;
		}
		// This runs every frame while the summary is active. Textures stay enabled afterwards
		// because nothing here disables them again.
		foreach (GUITexture textura in texturasAActivar) {
			textura.enabled = true;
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
