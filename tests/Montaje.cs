// Builds scene objects in code for the tests of level objects and effects, as a Unity scene holds them.
using System;
using System.Linq;
using UnityEngine;

static class Montaje {
	/// <summary>
	/// A child placed at its parent's origin, with the given components.
	/// </summary>
	public static GameObject Hijo(GameObject padre, string nombre, params Type[] tipos) {
		GameObject g = Escenas.Objeto(nombre, tipos);
		g.transform.parent = padre.transform;
		// Assigning parent keeps the world position, so the local position is set afterwards to
		// put the child on the parent.
		g.transform.localPosition = Vector3.zero;
		return g;
	}
	// A child with a trigger box and the script T.
	public static T Sensor<T>(GameObject padre, string nombre) where T : Component {
		GameObject g = Hijo(padre, nombre, typeof(BoxCollider), typeof(T));
		// The only collider on the child is the box, so this makes it the trigger.
		g.collider.isTrigger = true;
		return g.GetComponent<T>();
	}
	// A level object with a box collider (a trigger or solid), at its place, with these components.
	public static GameObject Pieza(string nombre, Vector3 posicion, bool trigger, params Type[] tipos) {
		GameObject g = Escenas.Objeto(nombre, new[] { typeof(BoxCollider) }.Concat(tipos).ToArray());
		g.collider.isTrigger = trigger;
		g.transform.position = posicion;
		return g;
	}
	public static T Pieza<T>(string nombre, Vector3 posicion, bool trigger, params Type[] tipos) where T : Component {
		// T is added after the given types.
		return Pieza(nombre, posicion, trigger, tipos.Concat(new[] { typeof(T) }).ToArray()).GetComponent<T>();
	}
	public static string Tex(GameObject g) { return g.renderer.material.mainTexture.name; }
	// A GUITexture sized by its pixelInset alone, as the game's screen objects are (scale 0).
	public static GUITexture Textura(string nombre, Rect inset) {
		GameObject g = Escenas.Objeto(nombre, typeof(GUITexture));
		g.transform.localScale = Vector3.zero;
		g.guiTexture.pixelInset = inset;
		return g.guiTexture;
	}
	// A bomb: solid and visible parts, its smoke (a prefab, and the scene's copy off), its sound.
	public static Explosion Bomba(CrearPiezas_Iphone crear, Vector3 donde) {
		Explosion b = Pieza<Explosion>("Bomba", donde, true, typeof(Rigidbody));
		b.objetoColision = Hijo(b.gameObject, "BombaSolida", typeof(BoxCollider));
		b.objetoVisible = Hijo(b.gameObject, "BombaVisible", typeof(MeshRenderer));
		b.oilExplosion = Host.HacerPrefab(Escenas.Objeto("Humo"));
		b.explosionParticle = Escenas.Objeto("HumoEscena");
		b.explosionParticle.SetActive(false);
		b.scriptCrearPiezas = crear; b.sonido = new AudioClip("boom", 1);
		return b;
	}
	// The host's physics reporting a contact that goes on: the stay message to "en" every frame for a while.
	public static void Quedarse(GameObject en, GameObject otro, float segundos, bool choque = false) {
		// Sums of Escenas.Frame drift by rounding. Without the small tolerance, a total landing
		// just under segundos would send one extra message. Zero or fewer seconds sends none.
		for (float t = 0; t < segundos - 1e-5f; t += Escenas.Frame) {
			// Collision messages get a Collision carrying the other collider, and trigger messages
			// get the collider itself. The cast to object gives both branches one type.
			Host.Mensaje(en, choque ? "OnCollisionStay" : "OnTriggerStay", choque ? (object)new Collision { collider = otro.collider } : otro.collider);
			Escenas.UnFrame();
		}
	}
	/// <summary>
	/// One exit message, with no frame advanced.
	/// </summary>
	public static void Sale(GameObject de, GameObject otro, bool choque = false) {
		Host.Mensaje(de, choque ? "OnCollisionExit" : "OnTriggerExit", choque ? (object)new Collision { collider = otro.collider } : otro.collider);
	}
}
