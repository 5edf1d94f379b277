/*
 * Picks a localized texture for this GUITexture based on the system language.
 */
using System;
using UnityEngine;

[Serializable]
public class IdiomaRuta : MonoBehaviour
{
	public string ruta;
	private string idioma;
	public  IdiomaRuta ()
	{
		// "en" is the fallback. Any language not checked in Start keeps it.
		idioma = "en";
	}

	public virtual void Start ()
	{
		if (Application.systemLanguage == SystemLanguage.English) {
			idioma = "en";
		}
		if (Application.systemLanguage == SystemLanguage.Spanish) {
			idioma = "es";
		}
		if (Application.systemLanguage == SystemLanguage.French) {
			idioma = "fr";
		}
		if (Application.systemLanguage == SystemLanguage.German) {
			idioma = "de";
		}
		if (Application.systemLanguage == SystemLanguage.Portuguese) {
			idioma = "pt";
		}
		if (Application.systemLanguage == SystemLanguage.Russian) {
			idioma = "ru";
		}
		if (Application.systemLanguage == SystemLanguage.Chinese) {
			idioma = "ch";
		}
		if (Application.systemLanguage == SystemLanguage.Korean) {
			idioma = "ko";
		}
		if (Application.systemLanguage == SystemLanguage.Italian) {
			idioma = "it";
		}
		if (Application.systemLanguage == SystemLanguage.Japanese) {
			idioma = "jp";
		}
		// For ruta "titulo" on a Spanish system, this loads "_Localizacion/es/es_titulo" from a
		// Resources folder. If no such asset exists, Resources.Load returns null and the texture
		// is cleared.
		guiTexture.texture = (Texture)Resources.Load ("_Localizacion/" + idioma + "/" + idioma + "_" + ruta);
	}

	public virtual void Main ()
	{
	}
}
