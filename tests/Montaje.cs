// Builds scene objects in code for the tests of level objects and effects, as a Unity scene holds them.
using System;
using System.Linq;
using UnityEngine;

static class Montaje {
	public static GameObject Obj(string nombre, params Type[] tipos) {
		GameObject g = new GameObject(nombre);
		foreach (Type t in tipos) g.AddComponent(t);
		return g;
	}
	public static GameObject Hijo(GameObject padre, string nombre, params Type[] tipos) {
		GameObject g = Obj(nombre, tipos);
		g.transform.parent = padre.transform;
		return g;
	}
	public static Texture2D[] Texturas(string prefijo, int n) {
		return Enumerable.Range(0, n).Select(i => new Texture2D(1, 1) { name = prefijo + i }).ToArray();
	}
	public static string Tex(GameObject g) { return g.renderer.material.mainTexture.name; }
	// A GUITexture sized by its pixelInset alone, as the game's screen objects are (scale 0).
	public static GUITexture Textura(string nombre, Rect inset) {
		GameObject g = Obj(nombre, typeof(GUITexture));
		g.transform.localScale = Vector3.zero;
		g.guiTexture.pixelInset = inset;
		return g.guiTexture;
	}

	// A level object with a box collider, at its place.
	public static GameObject Pieza(string nombre, Vector3 posicion, bool trigger, params Type[] tipos) {
		GameObject g = Obj(nombre, new[] { typeof(BoxCollider) }.Concat(tipos).ToArray());
		g.collider.isTrigger = trigger;
		g.transform.position = posicion;
		return g;
	}
}
