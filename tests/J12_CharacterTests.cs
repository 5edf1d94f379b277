using UnityEngine;
using Xunit;

public class J12_CharacterTests : PruebaNivel {
	PersonajePrincipal pj;
	/// <summary>
	/// The name of the character's current texture, which is the animation frame.
	/// </summary>
	string Fotograma() { return personaje.renderer.material.mainTexture.name; }
	/// <summary>
	/// Waits 0.05 s after the move so that the camera and the animation catch up.
	/// </summary>
	void Mover(float x, float y) { personaje.transform.position = new Vector3(x, y, 0); Escenas.Esperar(0.05f); }
	void Salir(GameObject de) { Host.Mensaje(personaje, "OnCollisionExit", new Collision { collider = de.collider }); }

	[Fact]
	public void J12_Character() {
		Empezar();
		InputManager.globalData[2] = 1;
		pj = personaje.GetComponent<PersonajePrincipal>();
		GameObject suelo = GameObject.Find("Suelo"), muelle = Poner("BotonMuelle", 6, -5);
		Assert.StartsWith("parado", Fotograma());
		Tocar("BotonPlay");
		Escenas.Contacto(personaje, suelo);
		Escenas.Esperar(0.05f);
		Assert.StartsWith("andando", Fotograma());
		personaje.rigidbody.velocity = new Vector3(12, 0, 0); // speed capped at 9
		Escenas.Esperar(0.05f);
		// 12 is over the cap; after the wait the speed is 9.
		Assert.Equal(9, personaje.rigidbody.velocity.x);
		Mover(8, -6); // the camera follows past 15 units from the start, up to the right bound
		// The start x is -10. At 8 the character is 18 past it, 3 beyond the 15, so the camera is
		// at 3.
		Assert.Equal(3, Camera.main.transform.position.x);
		Mover(20, -6);
		// At 20 the camera would be at 15; the right bound holds it at 10.
		Assert.Equal(10, Camera.main.transform.position.x);

		Salir(suelo); // leaves the ground at y -6: up is a jump, 7 down a deadly fall
		Mover(20, -4);
		Assert.StartsWith("saltando", Fotograma());
		// -13 is 7 below the -6 where the ground was left, enough to kill on landing.
		Mover(20, -13);
		Assert.StartsWith("cayendo", Fotograma());
		Escenas.Contacto(personaje, suelo); // lands: dies
		Assert.True(pj.muerto);
		Assert.Equal(1, config.numVecesMuerto);
		Assert.Equal("muerte", Camera.main.GetComponent<CambiarCancion>().audioReproductorEfectos.ultimoOneShot.name);
		Escenas.Esperar(0.5f); // the death animation ran once and stays on its last frame
		Assert.Equal("muerto5", Fotograma());
		Assert.False(personaje.GetComponent<SpritePersonaje>().enabled);
		// 0.5 + 0.5 s: the reset comes 1 s after the death.
		Escenas.Esperar(0.5f); // back at the start after 1 s
		Assert.Equal(new Vector3(-10, -6, 0), personaje.transform.position);
		Assert.False(pj.muerto);
		Assert.False(crear.valoresBotonesGUI[0]);
		Assert.True(personaje.GetComponent<SpritePersonaje>().enabled);

		Tocar("BotonPlay"); // the same fall onto a spring: saved
		Escenas.Contacto(personaje, suelo);
		Salir(suelo);
		// From -6 down to -13 again: the same 7-unit drop.
		Mover(-10, -13);
		Escenas.Contacto(personaje, muelle);
		Assert.False(pj.muerto);
		Assert.Equal("muelle", Camera.main.GetComponent<CambiarCancion>().audioReproductorEfectos.ultimoOneShot.name);
		// Landing on the spring adds no death, so the count stays at 1.
		Assert.Equal(1, config.numVecesMuerto);
		Assert.Empty(Host.errores);
	}

	// A level whose start view lies left of its left bound: play keeps the camera at that bound.
	[Fact]
	public void PlayKeepsTheCameraAtTheLeftBound() {
		Empezar();
		// -3 lies left of the bound at 0.
		Camera.main.GetComponent<CamaraControl>().originalPosition = new Vector2(-3, 0);
		Tocar("BotonPlay");
		Assert.Equal(0, Camera.main.transform.position.x);
	}
}
