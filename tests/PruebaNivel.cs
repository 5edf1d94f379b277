// Shared start of the level tests: a level scene from the example, past the camera's opening pan (the
// camera then shows world 0,0 at the screen's centre, 32 px a unit), and the player's touches on it.
using UnityEngine;

public abstract class PruebaNivel : Prueba {
	protected GameObject juego, personaje;
	protected CrearPiezas_Iphone crear;
	protected InputManager input;
	protected ConfigEscenario config;

	// Loads level n (its data changed by "datos" before the first frame, if given) and waits out the pan.
	protected void Empezar(int nivel = 1, System.Action<ConfigEscenario> datos = null) {
		// Scene 1 is the menu, so level n is scene n + 1.
		Escenas.Cargar(nivel + 1);
		juego = GameObject.Find("_Juego");
		crear = juego.GetComponent<CrearPiezas_Iphone>();
		input = juego.GetComponent<InputManager>();
		config = GameObject.Find("_ConfigEscenario").GetComponent<ConfigEscenario>();
		personaje = GameObject.Find("Personaje");
		// Applied after loading but before any frame, so the level's start reads the changed data.
		if (datos != null) datos(config);
		Escenas.Esperar(3);
	}

	// The screen pixel of a world point, and of a button's centre.
	protected static Vector3 Pixel(float x, float y) { return Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)); }
	protected static Vector3 Pixel(string boton) {
		Rect r = GameObject.Find(boton).guiTexture.GetScreenRect();
		// The centre of the button's screen rect.
		return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
	}
	protected static void Tocar(Vector3 p) { Escenas.Tocar(p.x, p.y); }
	protected static void Tocar(float x, float y) { Tocar(Pixel(x, y)); }
	protected static void Tocar(string boton) { Tocar(Pixel(boton)); }
	protected static void Arrastrar(Vector3 a, Vector3 b) { Escenas.Arrastrar(a.x, a.y, b.x, b.y); }

	// Taps a tool, then the level at x,y: the new piece, with the wheel open on it.
	protected GameObject Crear(string herramienta, float x, float y) {
		Tocar(herramienta);
		Tocar(x, y);
		return crear.ultimoCreado;
	}

	// Creates a piece and drops it with a touch far from it.
	protected GameObject Poner(string herramienta, float x, float y) {
		GameObject pieza = Crear(herramienta, x, y);
		// World -12,8 is pixel 96,576, near the top left and away from the pieces the tests place.
		Tocar(-12, 8);
		return pieza;
	}
}
