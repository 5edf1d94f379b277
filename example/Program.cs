// The host's part: loads the scene the game asks for, runs frames at 60 a second and takes the
// player's input as typed lines (tap, drag, key, wait, touch, leave, show). Its one optional argument is
// the phone's language, by the SystemLanguage name (English if none).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main(string[] args) {
		// The name is matched ignoring case; an unknown name throws here, before the loop, and
		// ends the program.
		if (args.Length > 0) Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[0], true);
		Escenas.Cargar(0);
		string linea;
		// Stops at the end of input or as soon as the game quits.
		while (!Application.salido && (linea = Console.ReadLine()) != null) {
			string[] p = linea.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without an echo.
			if (p.Length == 0 || p[0].StartsWith("#")) continue;
			Console.WriteLine("> " + linea.Trim());
			try {
				switch (p[0]) {
					case "tap": Escenas.Tocar(N(p[1]), N(p[2])); break;
					case "drag": Escenas.Arrastrar(N(p[1]), N(p[2]), N(p[3]), N(p[4])); break;
					case "key": Escenas.Tecla((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); break;
					case "wait": Escenas.Esperar(N(p[1])); break;
					// An unknown name gives null, which is passed on as it is.
					case "touch": Escenas.Contacto(GameObject.Find(p[1]), GameObject.Find(p[2])); break;
					case "leave": Escenas.Separar(GameObject.Find(p[1]), GameObject.Find(p[2])); break;
					case "show": Console.Write(Escenas.Pantalla()); break;
					default: Console.WriteLine("unknown: " + p[0]); break;
				}
			} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
				Console.WriteLine("bad command: " + e.Message);
			}
		}
		if (Application.salido) Console.WriteLine("quit");
	}

	/// <summary>
	/// Invariant culture, so "0.5" parses the same whatever the machine's locale.
	/// </summary>
	static float N(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
