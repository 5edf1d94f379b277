using UnityEngine;
using Xunit;

// The fall height: the character leaves "desde" at y -6, drops "caida" units and lands on "hasta".
public class FallHeightTests : PruebaNivel {
	[Theory]
	[InlineData("Suelo", 6.4f, "Suelo", false)] // just under alturaMaxCaida (6.5): lands alive
	[InlineData("Suelo", 6.6f, "Suelo", true)] // just over: dies on landing
	[InlineData("Suelo", 9f, "Muelle", false)] // onto a spring: saved
	[InlineData("Muelle", 9f, "Suelo", false)] // bounced off a spring: no fall counts
	public void FallHeight(string desde, float caida, string hasta, bool muere) {
		Empezar();
		// The spring is placed at 6,-5; the ground comes from the level.
		GameObject muelle = Poner("BotonMuelle", 6, -5), suelo = GameObject.Find("Suelo");
		PersonajePrincipal pj = personaje.GetComponent<PersonajePrincipal>();
		Tocar("BotonPlay");
		GameObject de = desde == "Muelle" ? muelle : suelo;
		Escenas.Contacto(personaje, de);
		// Leaving contact with "desde" is what starts the fall.
		Host.Mensaje(personaje, "OnCollisionExit", new Collision { collider = de.collider });
		// The drop ends caida units below -6, e.g. a caida of 6.6 puts the character at y -12.6.
		personaje.transform.position = new Vector3(0, -6 - caida, 0);
		// A few frames pass so the new height is seen before the landing contact.
		Escenas.Esperar(0.05f);
		Escenas.Contacto(personaje, hasta == "Muelle" ? muelle : suelo);
		Assert.Equal(muere, pj.muerto);
		Assert.Equal(muere ? 1 : 0, config.numVecesMuerto);
		Assert.True(pj.tocandoSuelo);
		Assert.Empty(Host.errores);
	}
}
