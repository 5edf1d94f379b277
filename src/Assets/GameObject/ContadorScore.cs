/*
 * Each frame, this draws the ConfigEscenario score, found on "_ConfigEscenario", as digit
 * textures. The digits are taken least significant first and shown most significant first. A value
 * too large for the slots shows as all 9s.
 */
using System;
using UnityEngine;

[Serializable]
public class ContadorScore : MonoBehaviour
{
	public GUITexture[] cifrasObjetos;
	public Texture[] texturaNumeros;
	public int[] cifras;
	public bool ponertodo999;
	public ConfigEscenario scriptConfigEscenario;
	public virtual void Start ()
	{
		// The name lookup runs once. Update depends on it having found the object.
		scriptConfigEscenario = (ConfigEscenario)GameObject.Find ("_ConfigEscenario").GetComponent (typeof(ConfigEscenario));
	}

	public virtual void Update ()
	{
		// The score is a float, so % 10 works on floats. For 57, the loop stores 7 and then
		// (int)5.7 = 5.
		float score = scriptConfigEscenario.score;
		int posCifra = 0;
		while (score >= 10) {
			if (posCifra == cifrasObjetos.Length - 1) {
				ponertodo999 = true;
				break;
			}
			cifras [posCifra] = (int)(score % 10);
			score /= 10;
			posCifra++;
		}
		cifras [posCifra] = (int)score;
		// This forces leading zeros, so 57 shows as 057. It also requires cifras to have at least
		// three entries.
		if (scriptConfigEscenario.score < 100) {
			cifras [2] = 0;
		}
		if (scriptConfigEscenario.score < 10) {
			cifras [1] = 0;
		}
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
