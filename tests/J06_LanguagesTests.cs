/*
 * Plays level 9 under a chosen system language and wins it. While the level is built, the test
 * adds an IdiomaRuta image, an Idioma image with ten credit frames and a tips hand. Jugar returns
 * five texture names: banner, route image, credits image, tip set and congratulations. The Spanish
 * run and an unknown language are compared against them.
 */
using UnityEngine;
using Xunit;
using static Montaje;

public class J06_LanguagesTests : PruebaNivel {
	// Level 9 in a language, with an older screen's two language images and a tutorial's tips; then it is won.
	string[] Jugar(SystemLanguage lengua) {
		Application.systemLanguage = lengua;
		GUITexture ruta = null, idioma = null; InputControlado tips = null;
		Empezar(9, c => {
			// Objects are added between these two flags, as in the other hand-built scenes.
			Host.construyendo = true;
			ruta = Textura("Titulo", new Rect());
			ruta.gameObject.AddComponent<IdiomaRuta>().ruta = "level7";
			idioma = Textura("Creditos", new Rect());
			idioma.gameObject.AddComponent<Idioma>().imagenes = Escenas.Fotogramas("creditos", 10);
			tips = Textura("Mano", new Rect()).gameObject.AddComponent<InputControlado>();
			tips.timer = GameObject.Find("Timer").GetComponent<Tiempo>();
			tips.textoConsejo = Textura("Consejo", new Rect());
			tips.consejos = Escenas.Fotogramas("tip", 2); tips.consejos_es = Escenas.Fotogramas("tip_es", 2); tips.consejos_fr = Escenas.Fotogramas("tip_fr", 2);
			tips.fases = new[] { 1, 0, 0, 0, 0, 0, 0 };
			Host.construyendo = false;
		});
		// The tip is read before play starts.
		string tip = tips.textoConsejo.texture.name;
		Tocar("BotonPlay");
		// Touching the ground and then the goal wins, which sets the congratulations image.
		Escenas.Contacto(personaje, GameObject.Find("Suelo"));
		Escenas.Contacto(personaje, GameObject.Find("Meta"));
		Assert.Empty(Host.errores);
		// The last character is the frame index, so "tip_es0" becomes "tip_es".
		return new[] { GameObject.Find("Banner").guiTexture.texture.name, ruta.texture.name, idioma.texture.name, tip.Substring(0, tip.Length - 1),
			GameObject.Find("Felicidades").guiTexture.texture.name };
	}

	[Fact]
	public void J6_Languages() {
		Assert.Equal(new[] { "es_level2", "es_level7", "creditos1", "tip_es", "es_congratulations" }, Jugar(SystemLanguage.Spanish));
	}

	[Fact]
	public void UnknownLanguageFallsBackToEnglish() {
		// An unknown language gives English names and credits frame 0.
		Assert.Equal(new[] { "en_level2", "en_level7", "creditos0", "tip", "en_congratulations" }, Jugar(SystemLanguage.Unknown));
	}
}
