// Shared start of the menu tests (scene 1): saved files written before the scene as the game saves them,
// the UI sprites a player sees (shown and not faded out), and taps on them.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

public abstract class PruebaMenu : Prueba {
	protected MenuPrincipal principal;
	protected MenuSeleccion seleccion;

	// The shipped default of a saved file with some nodes changed ("nivel1", "734", ...), saved in the test's Documents.
	protected void Guardar(string fichero, params string[] nodos) {
		string texto = File.ReadAllText(Path.Combine(Resources.carpeta, fichero + ".xml"));
		// nodos comes in name/value pairs; an odd count reads past the end. Each node's text is
		// replaced up to the next '<', e.g. ("nivel1", "1") gives <nivel1>1<.
		for (int i = 0; i < nodos.Length; i += 2) texto = Regex.Replace(texto, "<" + nodos[i] + ">[^<]*<", "<" + nodos[i] + ">" + nodos[i + 1] + "<");
		// On a first run the Documents folder does not exist yet.
		Directory.CreateDirectory(Guardado(""));
		File.WriteAllText(Guardado(fichero + ".xml"), texto);
	}

	protected void Abrir() {
		Escenas.Cargar(1);
		principal = GameObject.Find("_Menu").GetComponent<MenuPrincipal>();
		seleccion = GameObject.Find("_Menu").GetComponent<MenuSeleccion>();
		Escenas.UnFrame();
	}

	protected static UISprite[] Vistos(string fichero) {
		// An alpha at or below 0.01 counts as faded out.
		return GameObject.Find("UIToolkit").GetComponent<UIToolkit>().sprites.Where(s => !s.hidden && s.color.a > 0.01f && s.filename == fichero).ToArray();
	}

	/// <summary>
	/// The sprite's y is measured down from the top as a negative number. For example, y -100 and
	/// height 40 on a 640 px screen tap at 640 - 100 - 20 = 520.
	/// </summary>
	protected static void Tocar(UISprite s) { Escenas.Tocar(s.position.x + s.width / 2, Screen.height + s.position.y - s.height / 2); }

	protected static void Jugar() {
		// The centre of the 960 x 640 screen.
		Escenas.Tocar(480, 320);
		Escenas.Esperar(0.2f);
	}

	// A finger dragged along the bottom of the screen, where there is no button, then the page's animation.
	protected static void Pasar(float dx) {
		Escenas.Arrastrar(600, 100, 600 + dx, 100);
		Escenas.Esperar(0.6f);
	}
}
