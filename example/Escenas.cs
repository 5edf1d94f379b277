// The host's part: builds in code, for a scene index, the objects the scripts look up by name and field
// (0 the logo, 1 the main menu, 2 and up level N = index - 1), and plays the player's input as frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static partial class Escenas {
	public const float Frame = 1 / 60f;
	public static int escena;
	static Dictionary<GameObject, Vector3> posicionesIniciales = new Dictionary<GameObject, Vector3>();

	public static void Cargar(int indice) {
		Host.NuevaEscena();
		Application.loadedLevel = escena = indice;
		Host.construyendo = true;
		if (indice == 0) Logo();
		else if (indice == 1) Menu();
		else Nivel(indice - 1);
		Host.construyendo = false;
		posicionesIniciales = Host.Objetos().ToDictionary(g => g, g => g.transform.position);
		Console.WriteLine("[scene " + indice + "]");
	}

	// One frame; then the scene the game asked for is loaded, as Unity does at the end of the frame.
	public static void UnFrame() {
		Host.Frame(Frame);
		if (Application.nivelPedido >= 0) Cargar(Application.nivelPedido);
	}

	public static void Esperar(float segundos) {
		for (float t = 0; t < segundos - 1e-5f && !Application.salido; t += Frame) UnFrame();
	}

	public static void Tocar(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		Input.botonPulsado = true;
		UnFrame();
		UnFrame();
		Input.botonPulsado = false;
		UnFrame();
	}

	public static void Arrastrar(float x1, float y1, float x2, float y2) {
		Input.mousePosition = new Vector3(x1, y1, 0);
		Input.botonPulsado = true;
		UnFrame();
		for (int i = 1; i <= 20; i++) {
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 20, y1 + (y2 - y1) * i / 20, 0);
			UnFrame();
		}
		UnFrame();
		Input.botonPulsado = false;
		UnFrame();
	}

	public static void Tecla(KeyCode tecla) {
		Input.teclasPulsadas.Add(tecla);
		UnFrame();
		Input.teclasPulsadas.Remove(tecla);
		UnFrame();
	}

	// A physics contact between two objects, as the host's physics reports it: trigger or collision messages to both.
	public static void Contacto(GameObject a, GameObject b) { Contacto(a, b, "Enter", "Stay"); }
	// The end of that contact: the exit messages to both.
	public static void Separar(GameObject a, GameObject b) { Contacto(a, b, "Exit"); }

	static void Contacto(GameObject a, GameObject b, params string[] fases) {
		if (a == null || b == null) { Console.WriteLine("no such object"); return; }
		foreach (GameObject[] par in new[] { new[] { a, b }, new[] { b, a } }) {
			Collider otro = par[1].collider;
			bool trigger = (par[0].collider != null && par[0].collider.isTrigger) || (otro != null && otro.isTrigger);
			foreach (string fase in fases)
				Host.Mensaje(par[0], (trigger ? "OnTrigger" : "OnCollision") + fase, trigger ? otro : (object)new Collision { collider = otro });
		}
		UnFrame();
	}

	static IEnumerable<GameObject> Objetos() {
		return Host.Objetos().Where(g => g.activeInHierarchy);
	}

	// The screen: visible GUITextures with their textures, GUITexts, UI sprites, and the objects that moved.
	public static string Pantalla() {
		StringBuilder s = new StringBuilder();
		foreach (GameObject g in Objetos()) {
			GUITexture t = g.guiTexture;
			if (t != null && t.enabled) s.AppendLine("  texture " + g.name + ": " + (t.texture == null ? "-" : t.texture.name));
			GUIText x = g.guiText;
			if (x != null && x.enabled && x.text != "") s.AppendLine("  text " + g.name + ": " + x.text);
			UIToolkit kit = g.GetComponent<UIToolkit>();
			if (kit != null) foreach (UISprite u in kit.sprites.Where(u => !u.hidden && u.color.a > 0.01f)) s.AppendLine("  sprite " + u.filename + " at " + (int)u.position.x + "," + (int)-u.position.y);
			Vector3 p;
			if (posicionesIniciales.TryGetValue(g, out p) && p != g.transform.position) s.AppendLine("  moved " + g.name + " to " + g.transform.position);
			else if (!posicionesIniciales.ContainsKey(g) && g.transform.parent == null) s.AppendLine("  object " + g.name + " at " + g.transform.position);
		}
		foreach (string d in GUI.dibujados) s.AppendLine("  gui " + d);
		return s.ToString();
	}
}
