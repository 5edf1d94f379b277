/*
 * Runs the character into each hazard built here in turn: spikes, fire, the bomb with Mr Sugar's
 * laugh, Mr Sugar's arm and snowball launcher, quicksand and the pit. Muere checks a death, runs
 * any checks for the moment of death, then waits for the return to the start with play off. The
 * death count goes 1, 2, 3, stays at 3 for the arm and launcher, and reaches 4 with quicksand.
 */
using UnityEngine;
using Xunit;
using static Montaje;

public class J19_HazardsTests : PruebaNivel {
	[Fact]
	public void J19_Hazards() {
		InputManager.globalData[2] = 1; // sound on
		Empezar();
		PersonajePrincipal pj = personaje.GetComponent<PersonajePrincipal>();
		Host.construyendo = true;
		// inicio is where each death must send the character back; aqui is where most hazards are
		// placed.
		Vector3 inicio = pj.transform.position, aqui = new Vector3(5, -6, 0);
		GameObject pinchos = Pieza("Pinchos", aqui, false, typeof(ZonaDeMuerte));
		Fuego fuego = Pieza<Fuego>("Fuego", aqui, true);
		fuego.juego = crear; fuego.fuegoParticulas = Escenas.Objeto("Llamas");
		Explosion bomba = Bomba(crear, new Vector3(8, -6, 0));
		GameObject caja = Pieza("Caja", new Vector3(12, -6, 0), false, typeof(Rigidbody)), lejos = Pieza("Lejos", new Vector3(30, -6, 0), false, typeof(Rigidbody));
		Explosion_Mrsugar sugar = Escenas.Objeto("MrSugar", typeof(MeshRenderer), typeof(Sprite), typeof(Sprite), typeof(Sprite), typeof(Explosion_Mrsugar)).GetComponent<Explosion_Mrsugar>();
		Component[] s = sugar.GetComponents(typeof(Sprite));
		sugar.sprite1 = (Sprite)s[0]; sugar.sprite2 = (Sprite)s[1]; sugar.sprite3 = (Sprite)s[2];
		foreach (Sprite x in s) x.frames = Escenas.Fotogramas("sugar", 2);
		sugar.explosion = bomba; sugar.gestorSonidos = pj.gestorSonidos; sugar.risa = new AudioClip("risa", 1);
		GameObject brazo = Pieza("Brazo", aqui, true, typeof(Animation), typeof(ZonaDeMuerteBrazo));
		GameObject nieve = Escenas.Objeto("MrSugarNieve", typeof(MeshRenderer), typeof(Sprite), typeof(Sprite));
		foreach (Sprite x in nieve.GetComponents(typeof(Sprite))) x.frames = Escenas.Fotogramas("nieve", 2);
		nieve.transform.position = new Vector3(15, 0, 0);
		MrSugarNieve lanzador = Sensor<MrSugarNieve>(nieve, "Lanzador");
		GameObject bola = lanzador.bolaNieve = Escenas.Objeto("BolaNieve", typeof(SphereCollider), typeof(Rigidbody));
		GameObject arenas = Pieza("Arenas", aqui, true, typeof(ArenasMovedizas));
		arenas.GetComponent<ArenasMovedizas>().configEscenario = config;
		PozoInfinito pozo = Pieza<PozoInfinito>("Pozo", new Vector3(10, -20, 0), true);
		pozo.scriptEscenario = config; pozo.scriptCrearPiezas = crear;
		Host.construyendo = false;
		Escenas.UnFrame();

		void Jugar(Vector3 donde) {
			// Play is only pressed when it is off, so calling Jugar twice in a row doesn't stop
			// the level.
			if (!pj.botonPlay.pulsada) Tocar("BotonPlay");
			pj.transform.position = donde; // walked there
		}
		void Muere(GameObject peligro, int muertes, System.Action enElActo = null) {
			Jugar(aqui);
			Escenas.Contacto(pj.gameObject, peligro);
			Assert.True(pj.muerto);
			Assert.Equal(muertes, config.numVecesMuerto);
			// Runs before the 1.1 s wait so it sees the state at the moment of death, before
			// anything is reset.
			enElActo?.Invoke();
			Escenas.Esperar(1.1f); // back at the start a second later, stopped
			Assert.Equal(inicio, pj.transform.position);
			// Play must be off again: both the GUI value at index 0 and muerto are false.
			Assert.False(pj.muerto || crear.valoresBotonesGUI[0]);
		}
		Muere(pinchos, 1);
		// No beam covers the fire, so its flames are on before it kills.
		Assert.True(fuego.fuegoParticulas.activeSelf);
		Muere(fuego.gameObject, 2);
		// the bomb kills, bursts (sound, smoke, gone), pushes the bodies in its radius; Mr Sugar laughs
		Muere(bomba.gameObject, 3, () => {
			Assert.Equal("boom", Camera.main.audio.ultimoOneShot.name);
			Assert.True(bomba.explosionParticle.activeSelf && !bomba.objetoColision.activeSelf && !bomba.objetoVisible.renderer.enabled);
			// caja at 12 is 4 units right of the bomb and gets pushed; lejos at 30 gets nothing.
			Assert.True(caja.rigidbody.velocity.x > 0);
			Assert.Equal(Vector3.zero, lejos.rigidbody.velocity);
			Assert.True(sugar.sprite2.enabled);
			Assert.Equal("risa", pj.gestorSonidos.audioReproductorEfectos.ultimoOneShot.name);
		});
		// and stands again once play is off
		Assert.True(bomba.explotar && bomba.objetoColision.activeSelf && bomba.objetoVisible.renderer.enabled);
		Assert.Equal("Humo(Clone)", bomba.explosionParticle.name); // fresh smoke, off
		Assert.False(bomba.explosionParticle.activeSelf);
		// Mr Sugar's arm and snowball kill without counting a death
		Muere(brazo, 3, () => Assert.Equal("muerteSugar", pj.gestorSonidos.audioReproductorEfectos.ultimoOneShot.name));
		// The launcher throws the snowball left and up.
		Assert.True(bola.rigidbody.velocity.x < 0 && bola.rigidbody.velocity.y > 0);
		Muere(lanzador.gameObject, 3);
		// quicksand sinks it while it stays in, then it starts over with one more death
		Jugar(aqui);
		Escenas.Contacto(pj.gameObject, arenas);
		Quedarse(arenas, personaje, 2);
		Assert.Equal(0.5f, pj.renderer.material.mainTextureOffset.y, 1);
		// Keeps the stay going one frame at a time until the character is back at the start, at
		// most 80 frames so the loop ends either way.
		for (int i = 0; i < 80 && pj.transform.position != inicio; i++) { Host.Mensaje(arenas, "OnTriggerStay", pj.collider); Escenas.UnFrame(); }
		Assert.Equal(4, config.numVecesMuerto);
		Assert.Equal(inicio, pj.transform.position);
		// The sinking offset is reset along with the position.
		Assert.Equal(0, pj.renderer.material.mainTextureOffset.y);
		// the pit sends it back at once and stops play
		Jugar(new Vector3(10, -20, 0));
		Escenas.Contacto(pj.gameObject, pozo.gameObject);
		Assert.Equal(inicio, pj.transform.position);
		// The pit stops play at once, without the wait the other hazards need.
		Assert.False(crear.valoresBotonesGUI[0] || pj.botonPlay.pulsada);
		Assert.Empty(Host.errores);
	}
}
