using UnityEngine;
using Xunit;
using static Montaje;

public class J05_SceneButtonsTests : Prueba {
	static void F(int n = 1) { for (int i = 0; i < n; i++) Host.Frame(1 / 60f); }
	static void Tap(float x) {
		Application.nivelPedido = -1;
		Input.mousePosition = new Vector3(x, 150, 0); Input.botonPulsado = true; F(2);
		Input.botonPulsado = false; F(2);
	}
	static void Drag(float a, float b) {
		Input.botonPulsado = true;
		for (int i = 0; i <= 20; i++) { Input.mousePosition = new Vector3(a + (b - a) * i / 20, 100, 0); F(); }
		Input.botonPulsado = false; F(40);
	}
	static GameObject Boton(float x) { return Textura("B" + x, new Rect(x, 100, 100, 100)).gameObject; }
	static GameObject Cargando() { GameObject g = Obj("Loading"); g.active = false; return g; }
	// A new scene, still building: the camera and the input manager.
	static InputManager Escena() {
		Host.NuevaEscena(); Host.construyendo = true;
		Obj("Camara", typeof(Camera), typeof(AudioSource)).tag = "MainCamera";
		return Obj("_Juego", typeof(InputManager)).GetComponent<InputManager>();
	}

	[Fact]
	public void J5_SceneButtons() {
		InputManager input = Escena(); // level 1 open, level 2 closed, the comic, exit and play
		SeleccionEscenario sel = input.gameObject.AddComponent<SeleccionEscenario>();
		sel.niveles = new[] { true, false }; sel.scores = new[] { "120", "0" };
		sel.nivelesCogidosXML = sel.scoreCogidosXML = true;
		sel.nivelNoActivado = Texturas("cerrado", 1)[0];
		sel.scoreTexto = new[] { Obj("S1", typeof(GUIText)).guiText, Obj("S2", typeof(GUIText)).guiText };
		sel.nivelesImages = new[] { Boton(0).guiTexture, Boton(200).guiTexture };
		GameObject loading = Cargando();
		for (int i = 0; i < 2; i++) {
			GUI_SiguienteNivel b = sel.nivelesImages[i].gameObject.AddComponent<GUI_SiguienteNivel>();
			b.nivel = i + 1; b.nivelEscenaInterno = i + 2; b.scriptSeleccionEscenario = sel; b.loading = loading;
			b.guiTexture.texture = Texturas("nivel", 2)[i];
		}
		GUI_SiguienteNivel1 comic = Boton(400).AddComponent<GUI_SiguienteNivel1>();
		comic.nivel = 1; comic.scriptSeleccionEscenario = sel; comic.loading = loading; comic.audioClip = new AudioClip("comic", 30);
		comic.intro = Textura("Intro", new Rect(0, 0, 960, 640)).gameObject; comic.intro.active = false;
		Boton(600).AddComponent<BotonSalir>().input = input;
		GUI_BotonJugar jugar = Boton(800).AddComponent<GUI_BotonJugar>();
		jugar.input = input; jugar.loading = loading;
		Host.construyendo = false;
		F();
		Assert.Equal(new[] { "nivel0", "cerrado0", "120 PTS", "" }, new[] { sel.nivelesImages[0].texture.name, sel.nivelesImages[1].texture.name, sel.scoreTexto[0].text, sel.scoreTexto[1].text });
		Tap(250);
		Assert.Equal(-1, Application.nivelPedido);
		Tap(50);
		Assert.True(Application.nivelPedido == 2 && loading.active);
		Tap(450); F(12);
		Assert.True(Camera.main.audio.clip.name == "comic" && Camera.main.audio.isPlaying && comic.intro.active);
		Assert.Equal("comicInicio", comic.intro.guiTexture.texture.name);
		Tap(650);
		Assert.True(Application.salido);
		Tap(850);
		Assert.Equal(3, Application.nivelPedido);

		Escena(); // a comic page slides; the next scene comes at once or after its time
		Obj("Basico").AddComponent<CargarNivelBasico>().nivel = 4;
		GameObject pagina = Textura("Comic", new Rect(0, 0, 960, 640)).gameObject;
		pagina.AddComponent<MovimientoComic>();
		PasarNivelTrasTiempo pasar = pagina.AddComponent<PasarNivelTrasTiempo>();
		pasar.nivel = 1; pasar.tiempoEspera = 2;
		Host.construyendo = false;
		F();
		Assert.True(Application.nivelPedido == 4 && pagina.guiTexture.pixelInset.x == 960);
		Application.nivelPedido = -1; F(100);
		Assert.Equal(-1, Application.nivelPedido);
		F(30);
		Assert.Equal(1, Application.nivelPedido);

		Application.platform = RuntimePlatform.Android; Application.salido = false;
		Escena(); // Android: the ads start; Escape leaves the comic and quits
		Obj("Anuncios").AddComponent<ChartBoostIOS>();
		pasar = Obj("Comic").AddComponent<PasarNivelTrasTiempo>(); pasar.nivel = 1; pasar.tiempoEspera = 100;
		Host.construyendo = false;
		F();
		Assert.Contains("cacheInterstitial(null)", ChartBoostAndroid.calls);
		Assert.Contains("init(YOUR_ADMOB_PUBLISHER_ID)", AdMobAndroid.calls);
		Input.teclasPulsadas.Add(KeyCode.Escape); F(); Input.teclasPulsadas.Clear();
		Assert.True(Application.nivelPedido == 1 && Application.salido);

		input = Escena(); // the second touch's release leaves the scene
		SalirPulsandoEscape salir = input.gameObject.AddComponent<SalirPulsandoEscape>();
		salir.input = input; salir.nivel = 1; salir.loading = loading = Cargando();
		Host.construyendo = false;
		Tap(100);
		Assert.Equal(-1, Application.nivelPedido);
		Tap(100);
		Assert.True(Application.nivelPedido == 1 && loading.active);

		input = Escena(); // a short drag springs back, a long one turns the page
		Obj("UI", typeof(UIToolkit));
		WipeMenu wipe = Obj("Wipe").AddComponent<WipeMenu>();
		wipe.input = input;
		Host.construyendo = false;
		F(); Drag(600, 500);
		Assert.True(wipe.paginaActual == 0 && wipe.paginas[0, 0].position.x == 430);
		Drag(800, 200);
		Assert.True(wipe.paginaActual == 1 && wipe.paginas[1, 0].position.x == 430 && wipe.paginas[0, 0].position.x == -370);
		Assert.Empty(Host.errores);
	}
}
