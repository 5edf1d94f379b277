/*
 * Checks single hazard rules in a running level: a beam covering fire stops its flames and its
 * kill, a countdown bomb shows its whole seconds left and returns after a wait, quicksand adds one
 * death per sinking, and the pit removes fallen placed pieces and lowers their counters. Each test
 * builds its pieces while Host.construyendo is true, then drives frames, touches and contacts, and
 * ends by requiring Host.errores to be empty.
 */
using UnityEngine;
using Xunit;
using static Montaje;

public class J19_HazardRulesTests : PruebaNivel {
	PersonajePrincipal Pj { get { return personaje.GetComponent<PersonajePrincipal>(); } }

	[Fact]
	public void FireBurnsOnlyWhileNoBeamCoversIt() {
		Empezar();
		Host.construyendo = true;
		Fuego fuego = Pieza<Fuego>("Fuego", new Vector3(5, -6, 0), true);
		fuego.juego = crear; fuego.fuegoParticulas = Escenas.Objeto("Llamas");
		Host.construyendo = false;
		GameObject viga = Crear("BotonVigaHorizontal", 4, 2);
		Assert.False(fuego.collider.enabled); // off while a piece is being made
		// The touch at (-12, 8) must end the making of the beam, since the fire's collider is
		// expected on right after it.
		Tocar(-12, 8);
		Assert.True(fuego.collider.enabled);
		Escenas.Contacto(viga, fuego.gameObject); // the beam covers it: no flames, no death
		Assert.False(fuego.fuegoParticulas.activeSelf);
		Tocar("BotonPlay");
		Escenas.Contacto(personaje, fuego.gameObject);
		Assert.False(Pj.muerto);
		Sale(fuego.gameObject, viga); // the beam fell off
		Escenas.UnFrame();
		Assert.True(fuego.fuegoParticulas.activeSelf);
		Escenas.Contacto(personaje, fuego.gameObject);
		Assert.True(Pj.muerto);
		Assert.Equal(1, config.numVecesMuerto);
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void BombCountsDownItsSecondsAndComesBackAfterItsWait() {
		Empezar();
		Host.construyendo = true;
		Explosion bomba = Bomba(crear, new Vector3(8, -6, 0));
		bomba.tipoCuentaAtras = true; bomba.tiempoExplosion = 12;
		bomba.timer = GameObject.Find("Timer").GetComponent<Tiempo>();
		bomba.contador = Hijo(bomba.gameObject, "Esferas");
		bomba.numeros = new[] { Escenas.Objeto("Unidades", typeof(MeshRenderer)), Escenas.Objeto("Decenas", typeof(MeshRenderer)), Escenas.Objeto("Centenas", typeof(MeshRenderer)) };
		Host.construyendo = false;
		// Joins the digits most significant first, index 2 then 1 then 0, so 9 seconds left reads
		// num0num0num9.
		string Cifras() { return Tex(bomba.numeros[2]) + Tex(bomba.numeros[1]) + Tex(bomba.numeros[0]); }
		Escenas.Esperar(0.5f);
		Assert.Equal("num0num1num1", Cifras()); // 11 whole seconds left
		Escenas.Contacto(personaje, bomba.gameObject); // touching it does nothing: only time sets it off
		Assert.False(Pj.muerto);
		Escenas.Esperar(2.4f);
		// 0.5 + 2.4 = 2.9 s gone of 12 leaves 9.1 s, shown as 9, so the display drops the
		// fraction.
		Assert.Equal("num0num0num9", Cifras());
		// Set 2 units to the bomb's right, so the blast must push it toward +x.
		personaje.transform.position = new Vector3(10, -6, 0);
		Escenas.Esperar(9); // went off when its count reached 0
		Assert.False(bomba.objetoVisible.renderer.enabled || bomba.contador.activeSelf || bomba.explotar);
		Assert.True(personaje.rigidbody.velocity.x > 0); // pushed away
		Escenas.Esperar(2.5f);
		Assert.False(bomba.objetoVisible.renderer.enabled);
		Escenas.Esperar(1.5f); // its 5 s wait counted down to 0: back, counting 12 s again
		// Hidden at 14.4 s and shown again by 15.9 s, with explotar set once more.
		Assert.True(bomba.objetoVisible.renderer.enabled && bomba.contador.activeSelf && bomba.explotar);
		Escenas.Esperar(1.5f);
		// At 17.4 s the display reads 010, 10 to 11 s left, so the new 12 s count started between
		// 15.4 and 16.4 s.
		Assert.Equal("num0num1num0", Cifras());
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void QuicksandCountsOneDeathPerSinking() {
		Empezar();
		Host.construyendo = true;
		GameObject arenas = Pieza("Arenas", new Vector3(5, -6, 0), true, typeof(ArenasMovedizas));
		arenas.GetComponent<ArenasMovedizas>().configEscenario = config;
		Host.construyendo = false;
		for (int vez = 1; vez <= 2; vez++) {
			Tocar("BotonPlay");
			Escenas.Contacto(personaje, arenas);
			Quedarse(arenas, personaje, 3.1f);
			Assert.Equal(vez - 1, config.numVecesMuerto); // 3.1 s: sunk to 0.775
			// The texture offset is the sinking depth: 0.775 over 3.1 s is 0.25 a second, and the
			// range allows for float error.
			Assert.InRange(personaje.renderer.material.mainTextureOffset.y, 0.77f, 0.78f);
			Quedarse(arenas, personaje, 0.15f);
			Assert.Equal(vez, config.numVecesMuerto); // 3.2 s: gone under, back at the start
			Assert.Equal(new Vector3(-10, -6, 0), personaje.transform.position);
		}
		Assert.Empty(Host.errores);
	}

	[Fact]
	public void PitGivesFallenPiecesBack() {
		Empezar();
		Host.construyendo = true;
		PozoInfinito pozo = Pieza<PozoInfinito>("Pozo", new Vector3(10, -20, 0), true);
		pozo.scriptEscenario = config; pozo.scriptCrearPiezas = crear;
		Host.construyendo = false;
		// A beam of each kind plus a spring; for the wooden piece only its first child touches the
		// pit.
		GameObject[] piezas = { Poner("BotonVigaHorizontal", 2, 0), Poner("BotonVigaVertical", -3, 2), Poner("BotonMadera", 6, 4).transform.GetChild(0).gameObject, Poner("BotonMuelle", 9, 0) };
		foreach (GameObject p in piezas) Escenas.Contacto(p, pozo.gameObject);
		// Equals(null) is true for a destroyed Unity object; the wooden piece's whole clone must
		// be gone too, not just the child that touched.
		Assert.True(System.Array.TrueForAll(piezas, p => p.Equals(null)) && GameObject.Find("MaderaHorizontal(Clone)") == null);
		Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { config.numPiezasHorizontalesActuales, config.numPiezasVerticalesActuales, config.numPiezasMaderaHorizontalesActuales, config.numPiezasMuelleActuales });
		Escenas.Esperar(0.1f); // the counters show one change a frame
		Assert.Equal("num3", GameObject.Find("NumPieza1").guiTexture.texture.name);
		Assert.Equal("num1", GameObject.Find("NumPieza7").guiTexture.texture.name);
		// Made with Crear, unlike the four above made with Poner, so it touches the pit while
		// still being placed.
		GameObject nueva = Crear("BotonVigaVertical", -6, 2);
		Escenas.Contacto(nueva, pozo.gameObject); // one still being placed stays
		Assert.False(nueva.Equals(null));
		Assert.Equal(1, config.numPiezasVerticalesActuales);
		Assert.Empty(Host.errores);
	}
}
