/*
 * Builds scenes by hand and drives them with simulated mouse input. Escena makes a new scene with
 * a tagged camera that has audio, an inactive Loading object and an InputManager on _Juego, and
 * the test then attaches the components under test. Checks read the level request from
 * Application.nivelPedido. Three scenes are run: level buttons, comic, exit and play; an Android
 * scene with ads, Escape and a timed load; and a wipe menu.
 */
using UnityEngine;
using Xunit;
using static Montaje;

public class J05_SceneButtonsTests : Prueba {
	static int Pedido => Application.nivelPedido;
	static void F(int n = 1) { for (int i = 0; i < n; i++) Host.Frame(1 / 60f); }
	/// <summary>
	/// Clears the request before the frames, so Pedido shows only a request made after the last
	/// clear.
	/// </summary>
	static void Otro(int n = 1) { Application.nivelPedido = -1; F(n); }
	static void Tap(float x) => Drag(x, x, 2);
	/// <summary>
	/// Presses, moves linearly from a to b over n frames at y 150, clearing the request each frame,
	/// then releases and runs 2n more frames. Drag(600, 500) steps about 5.3 px a frame; Tap passes
	/// n = 2, so both frames sit at x.
	/// </summary>
	static void Drag(float a, float b, int n = 20) {
		Input.botonPulsado = true;
		for (int i = 0; i < n; i++) { Input.mousePosition = new Vector3(a + (b - a) * i / (n - 1), 150, 0); Otro(); }
		Input.botonPulsado = false; F(n * 2);
	}
	/// <summary>
	/// Each button is 100 px square from x, at y 100 to 200, so presses at y 150 fall inside.
	/// </summary>
	static GameObject Boton(float x) => Textura("B" + x, new Rect(x, 100, 100, 100)).gameObject;
	static void Listo() { Host.construyendo = false; F(); }
	GameObject loading;
	InputManager Escena() {
		Host.NuevaEscena(); Host.construyendo = true;
		Escenas.Objeto("Camara", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
		loading = Escenas.Objeto("Loading"); loading.active = false;
		return Escenas.Objeto("_Juego").AddComponent<InputManager>();
	}

	[Fact]
	public void J5_SceneButtons() {
		var input = Escena();
		var sel = input.gameObject.AddComponent<SeleccionEscenario>();
		sel.niveles = new[] { true, false }; sel.scores = new[] { "120", "0" };
		sel.nivelesCogidosXML = sel.scoreCogidosXML = true;
		sel.nivelNoActivado = Escenas.Fotogramas("cerrado", 1)[0];
		sel.scoreTexto = new[] { Escenas.Objeto("S").AddComponent<GUIText>(), Escenas.Objeto("S").AddComponent<GUIText>() };
		sel.nivelesImages = new[] { Boton(0).guiTexture, Boton(200).guiTexture };
		for (int i = 0; i < 2; i++) {
			var b = sel.nivelesImages[i].gameObject.AddComponent<GUI_SiguienteNivel>();
			b.nivel = i + 1; b.nivelEscenaInterno = i + 2; b.scriptSeleccionEscenario = sel; b.loading = loading;
		}
		var comic = Boton(400).AddComponent<GUI_SiguienteNivel1>();
		comic.nivel = 1; comic.scriptSeleccionEscenario = sel; comic.loading = loading; comic.audioClip = new AudioClip("comic", 30);
		comic.intro = Boton(0); comic.intro.active = false;
		Boton(600).AddComponent<BotonSalir>().input = input;
		var jugar = Boton(800).AddComponent<GUI_BotonJugar>();
		jugar.input = input; jugar.loading = loading;
		Listo();
		// Open level 1 keeps no texture; closed level 2 shows the locked frame.
		Assert.True(sel.nivelesImages[0].texture == null && sel.nivelesImages[1].texture.name == "cerrado0");
		Assert.True(sel.scoreTexto[0].text == "120 PTS" && sel.scoreTexto[1].text == "");
		// x 250 lies on the closed level 2 button, so nothing is requested.
		Tap(250); Assert.Equal(-1, Pedido);
		// The open level requests its internal scene 2 and shows Loading.
		Tap(50); Assert.True(Pedido == 2 && loading.active);
		Tap(450); F(12);
		Assert.True(Camera.main.audio.clip.name == "comic" && Camera.main.audio.isPlaying && comic.intro.active);
		Assert.Equal("comicInicio", comic.intro.guiTexture.texture.name);
		// x 650 is the exit button.
		Tap(650); Assert.True(Application.salido);
		// The play button requests scene 3.
		Tap(850); Assert.Equal(3, Pedido);

		Application.platform = RuntimePlatform.Android; Application.salido = false;
		Escena(); // Android ads; loads at once, on Escape, after 2 s
		Escenas.Objeto("C", typeof(ChartBoostIOS)).AddComponent<CargarNivelBasico>().nivel = 4;
		var pasar = Boton(0).AddComponent<PasarNivelTrasTiempo>();
		pasar.gameObject.AddComponent<MovimientoComic>(); pasar.nivel = 1; pasar.tiempoEspera = 2;
		// CargarNivelBasico requests level 4 on the first frame.
		Listo(); Assert.True(Pedido == 4 && pasar.guiTexture.pixelInset.x == 0);
		Assert.Contains("init(YOUR_ADMOB_PUBLISHER_ID)", AdMobAndroid.calls); Assert.Contains("cacheInterstitial(null)", ChartBoostAndroid.calls);
		Input.teclasPulsadas.Add(KeyCode.Escape); Otro(); Input.teclasPulsadas.Clear();
		Assert.True(Pedido == 1 && Application.salido);
		// 100 frames is about 1.67 s, short of the 2 s wait.
		Otro(100); Assert.Equal(-1, Pedido);
		// 130 frames is about 2.17 s, past the wait, so PasarNivelTrasTiempo requests its level 1.
		F(30); Assert.Equal(1, Pedido);
		Assert.InRange(pasar.guiTexture.pixelInset.x, 20, 22); // the comic slides 960 px in 100 s: 2.2 s in

		input = Escena(); // short drag springs back, long turns; 2nd release loads
		Escenas.Objeto("UI", typeof(UIToolkit));
		var wipe = Escenas.Objeto("W").AddComponent<WipeMenu>();
		var salir = wipe.gameObject.AddComponent<SalirPulsandoEscape>();
		wipe.input = salir.input = input; salir.nivel = 1; salir.loading = loading;
		// The x of page i's first element.
		float X(int i) => wipe.paginas[i, 0].position.x;
		// A 100 px drag stays on page 0, which springs back to 430.
		Listo(); Drag(600, 500); Assert.True(wipe.paginaActual == 0 && X(0) == 430 && Pedido == -1);
		// A 600 px drag turns to page 1; the pages sit 800 px apart.
		Drag(800, 200); Assert.True(wipe.paginaActual == 1 && X(1) == 430 && X(0) == -370);
		Assert.True(Pedido == 1 && loading.active);
		Assert.Empty(Host.errores);
	}
}
