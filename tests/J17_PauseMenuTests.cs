using System.Reflection;
using UnityEngine;
using Xunit;

public class J17_PauseMenuTests : PruebaNivel {
	Tiempo timer;

	/// <summary>
	/// Pausing shows the menu and its backdrop, hides the tools and the play button, and stops the
	/// timer.
	/// </summary>
	void Pausar() {
		Tocar("BotonPausa");
		Assert.NotNull(GameObject.Find("MenuPausa"));
		Assert.NotNull(GameObject.Find("FondoPausa"));
		Assert.True(timer.parar);
		Assert.Null(GameObject.Find("BotonVigaHorizontal"));
		Assert.Null(GameObject.Find("BotonPlay"));
	}

	void Reanudado() {
		Assert.False(timer.parar);
		Assert.False(personaje.rigidbody.isKinematic);
		Assert.NotNull(GameObject.Find("BotonVigaHorizontal"));
		Assert.Null(GameObject.Find("FondoPausa"));
	}

	[Fact]
	public void J17_PauseMenu() {
		Empezar();
		timer = GameObject.Find("Timer").GetComponent<Tiempo>();
		// The solution's wait is a private field the scripts leave at 0: give it 10 s to see the gate.
		BotonMenuPausa verSolucion = GameObject.Find("BotonPausa").GetComponent<MostrarMenu>().menuPause.transform.Find("VerSolucion").GetComponent<BotonMenuPausa>();
		// Reflection needs the field's exact name; renaming the field breaks this test only when
		// it runs.
		typeof(BotonMenuPausa).GetField("tiempoMostrarSolucion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(verSolucion, 10);

		Pausar();
		Assert.True(personaje.rigidbody.isKinematic);
		int segundos = timer.tiempo;
		Escenas.Esperar(2);
		// The 2 s spent paused add no seconds.
		Assert.Equal(segundos, timer.tiempo); // the timer stands still
		Tocar("Continuar");
		Escenas.Esperar(0.05f);
		Assert.Null(GameObject.Find("MenuPausa"));
		Reanudado();
		Escenas.Esperar(2);
		// 2 s after continuing, at least one more second has been counted.
		Assert.True(timer.tiempo >= segundos + 1);

		Pausar();
		Tocar("VerSolucion"); // before its wait: nothing
		Escenas.Tocar(700, 100); // a touch elsewhere: the ended touch no longer lies on the button
		Assert.Null(GameObject.Find("Solucion"));
		Assert.False(config.noSumarScore);
		// After 6 s more, the 10 s wait has passed.
		Escenas.Esperar(6);
		Tocar("VerSolucion");
		Escenas.Esperar(0.05f);
		Assert.NotNull(GameObject.Find("Solucion"));
		Assert.Null(GameObject.Find("MenuPausa"));
		Assert.True(config.noSumarScore); // the level now scores 0
		Escenas.Tocar(480, 320); // a tap closes the solution
		Escenas.Esperar(0.05f);
		Assert.Null(GameObject.Find("Solucion"));
		Reanudado();

		Pausar();
		Tocar("VerAyuda");
		Escenas.Esperar(0.5f);
		Assert.NotNull(GameObject.Find("Ayuda")); // help shows until the next touch
		Assert.Null(GameObject.Find("MenuPausa"));
		Escenas.Tocar(700, 100);
		Escenas.Esperar(0.05f);
		Assert.Null(GameObject.Find("Ayuda"));
		Reanudado();

		Pausar();
		Tocar("Salir");
		Escenas.Esperar(0.05f);
		// Salir leaves for the selection, scene 1.
		Assert.Equal(1, Escenas.escena);
		Assert.Empty(Host.errores);
	}

	// The rule: pausing saves the character's velocity and freezes it (kinematic); continue, closing the
	// solution and closing the help each give it back.
	[Fact]
	public void PausaCongelaYRestauraVelocidad() {
		Empezar();
		timer = GameObject.Find("Timer").GetComponent<Tiempo>();
		Tocar("BotonPlay");
		foreach (string salida in new[] { "Continuar", "VerSolucion", "VerAyuda" }) {
			Vector3 v = new Vector3(6, -2, 0);
			// Any velocity would do; (6, -2) is easy to tell apart from zero.
			personaje.rigidbody.velocity = v; // the host's physics moves it
			Tocar("BotonPausa");
			Assert.True(personaje.rigidbody.isKinematic);
			Assert.Equal(v, crear.savedVelocity);
			// Zeroed so that the later check proves the saved velocity is put back and was not
			// simply left on the body.
			personaje.rigidbody.velocity = Vector3.zero; // frozen while paused
			Tocar(salida);
			if (salida != "Continuar") Escenas.Tocar(480, 320); // the tap that closes the solution or the help
			Escenas.Esperar(0.05f);
			Assert.False(personaje.rigidbody.isKinematic);
			Assert.Equal(v, personaje.rigidbody.velocity);
			Assert.False(timer.parar);
			// Index 0 is still true: none of the pause menu's exits stops play.
			Assert.True(crear.valoresBotonesGUI[0]); // still playing: the play button shows, the tools don't
			Assert.NotNull(GameObject.Find("BotonPlay"));
			Assert.Null(GameObject.Find("BotonVigaHorizontal"));
		}
		Assert.Empty(Host.errores);
	}
}
