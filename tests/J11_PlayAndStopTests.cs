/*
 * Checks that the first tap on play starts a run and the second stops it. A run counts one play,
 * recentres the camera and hides the tools, and applies the walking force only while the character
 * is on the ground. Stopping resets the character and brings the tools back.
 */
using UnityEngine;
using Xunit;

public class J11_PlayAndStopTests : PruebaNivel {
	[Fact]
	public void J11_PlayAndStop() {
		Empezar();
		Escenas.Arrastrar(700, 320, 500, 320); // the camera scrolled to the right
		// A 200 px drag left scrolls to the right bound, 10.
		Assert.Equal(10, Camera.main.transform.position.x);
		Tocar("BotonPlay");
		Escenas.Esperar(0.05f);
		Assert.Equal(1, config.numVecesPlay);
		Assert.Equal(0, Camera.main.transform.position.x);
		Assert.Null(GameObject.Find("BotonVigaHorizontal"));
		Assert.Null(GameObject.Find("BotonClear"));
		Assert.True(personaje.constantForce.enabled); // on the ground: it walks
		Assert.Equal("andando", personaje.GetComponent<PersonajePrincipal>().animacion);
		Escenas.Contacto(personaje, GameObject.Find("Suelo"));
		// Leaving the ground is sent as a collision exit from Suelo.
		Host.Mensaje(personaje, "OnCollisionExit", new Collision { collider = GameObject.Find("Suelo").collider });
		Escenas.Esperar(0.05f); // off the ground: no walking force
		Assert.False(personaje.constantForce.enabled);
		// The character is moved away so the reset can be seen.
		personaje.transform.position = new Vector3(-4, -6.5f, 0);

		Tocar("BotonPlay"); // stop: back at the start, standing, tools shown
		Assert.Equal(new Vector3(-10, -6, 0), personaje.transform.position);
		Assert.False(personaje.constantForce.enabled);
		Assert.False(crear.valoresBotonesGUI[0]);
		Escenas.Esperar(0.05f);
		Assert.Equal("parado", personaje.GetComponent<PersonajePrincipal>().animacion);
		Assert.NotNull(GameObject.Find("BotonVigaHorizontal"));
		// Stopping leaves the play count at 1.
		Assert.Equal(1, config.numVecesPlay);
		Assert.Empty(Host.errores);
	}
}
