using System;
using UnityEngine;
using Xunit;

// The tutorials' objects are built over the level scene as a tutorial level holds them.
public class J18_TutorialsTests : PruebaNivel {
	/// <summary>
	/// A 128 by 64 texture at x, y, placed under padre when one is given.
	/// </summary>
	static GameObject Img(string n, float x = 0, float y = 0, GameObject padre = null) {
		GUITexture g = Montaje.Textura(n, new Rect(x, y, 128, 64));
		if (padre != null) g.transform.parent = padre.transform;
		return g.gameObject;
	}
	static T Img<T>(string n, float x = 0, float y = 0, GameObject padre = null) where T : Component { return Img(n, x, y, padre).AddComponent<T>(); }
	static GameObject F(string n) { return GameObject.Find(n); }
	static readonly string[] botones = { "BotonPlay", "BotonClear", "BotonDelete", "BotonVigaHorizontal", "BotonVigaVertical", "NumPiezas" };
	/// <summary>
	/// campos and the first six botones pair by index, so their order must match.
	/// </summary>
	static void Botones(MonoBehaviour s) { // the fields both tutorials name alike
		string[] campos = { "guiBotonPlay", "guiBotonClear", "guiBotonBorrar", "guiBotonVigaHorizontal", "guiBotonVigaVertical", "numPiezas" };
		for (int i = 0; i < 6; i++) s.GetType().GetField(campos[i]).SetValue(s, F(botones[i]));
	}
	Tutorial tuto;
	InputControlado mano;

	// Step tutorial: a bubble with do and skip, twelve step bubbles, cancel in the last.
	void ConTutorial(ConfigEscenario c) {
		// Everything the tutorial holds is built between construyendo set to true and set back to
		// false.
		Host.construyendo = true;
		tuto = crear.scriptTutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		GameObject raiz = tuto.gameObject;
		Botones(tuto);
		tuto.scriptCrearPiezas = crear; tuto.scriptCamaraControl = Camera.main.GetComponent<CamaraControl>(); tuto.scriptTimer = c.scriptTimer;
		tuto.guiTextTutorial = Img<GUITexture>("Bocadillo0", 300, 450, raiz);
		tuto.guiDejar = Img("Dejar", 0, 0, raiz); tuto.guiRotar = Img("Rotar", 0, 0, raiz); tuto.guiMover = Img("Mover", 0, 0, raiz);
		// Twelve steps, each with its own bubble, all off until the tutorial turns them on.
		for (int i = 1; i <= 12; i++) {
			GameObject paso = Img("Step" + i, 0, 0, raiz);
			Img("Bocadillo", 300, 450, paso);
			typeof(Tutorial).GetField("guiStep" + i).SetValue(tuto, paso);
			paso.SetActive(false);
		}
		string[] nombres = { "TutorialDo", "TutorialSkip", "TutorialCancelar" };
		for (int i = 0; i < 3; i++) {
			// tipo 0, 1 and 2 are do, skip and cancel, at x 250, 500 and 750; cancel sits under
			// step 12, so it shows only there.
			Tutorial_Botones b = Img<Tutorial_Botones>(nombres[i], 250 + 250 * i, 300, i < 2 ? raiz : tuto.guiStep12);
			b.tipo = i; b.scriptTutorial = tuto;
		}
		// Found by name, so these must be the two objects just made.
		tuto.guiBotonDo = F("TutorialDo"); tuto.guiBotonSkip = F("TutorialSkip");
		Host.construyendo = false;
	}

	// Demonstration hand: the tools where it taps, pause hidden, a start panel showing the end picture last.
	void ConMano(ConfigEscenario c) {
		Host.construyendo = true;
		// No wood or spring pieces in this level.
		c.numPiezasMaderaHorizontales = c.numPiezasMuelle = 0;
		mano = Img<InputControlado>("Mano");
		Botones(mano);
		float[] xs = { 40, 150, 230, 790, 885 };
		// Each tool's 64 px image starts 30 px left of its x in xs, which is where the hand taps.
		for (int i = 0; i < 5; i++) F(botones[i]).guiTexture.pixelInset = new Rect(xs[i] - 30, 0, 64, 64);
		mano.inputManager = input; mano.scriptIphone = crear; mano.timer = c.scriptTimer;
		mano.menuPausar = F("BotonPausa"); mano.menuPausar.SetActive(false);
		mano.tutorialFinal = new Texture2D(1, 1) { name = "tutorialFinal" };
		mano.consejos = Escenas.Fotogramas("consejo", 19);
		mano.textoConsejo = Img<GUITexture>("Consejo", 300, 560);
		mano.fases = new[] { 1, 0, 0, 0, 0, 0, 0 };
		mano.empieza = false;
		mano.tutorialInicio = Img("TutorialInicio");
		// A full 960 by 640 panel, so a tap anywhere lands on it.
		mano.tutorialInicio.guiTexture.pixelInset = new Rect(0, 0, 960, 640);
		mano.tutorialInicio.AddComponent<InputControladoTerminarTutorial>().inputControlado = mano;
		Img<InputControladoEmpezar>("Empezar", 600, 100, mano.tutorialInicio).inputControlado = mano;
		mano.tutorialBotonSkip = Img("SaltarTutorial", 200, 100);
		mano.skip = Img("SkipDemo", 800, 560);
		mano.skip.AddComponent<InputControladoSkip>().inputControlado = mano;
		// Hidden until Empezar starts the demo.
		mano.skip.SetActive(false);
		Host.construyendo = false;
	}

	// Presentation picture with its iPad child, pause hidden behind it.
	static void ConPresentacion(ConfigEscenario c) {
		Host.construyendo = true;
		PresentacionTutorial p = Img<PresentacionTutorial>("Presentacion");
		p.input = F("_Juego").GetComponent<InputManager>(); p.timer = F("Timer").GetComponent<Tiempo>();
		p.guiTextureHijo = Img<GUITexture>("PresentacionIpad", 0, 0, p.gameObject);
		// Pause stays hidden while the picture shows and comes back when the picture goes.
		p.menuPausarInvisible = F("BotonPausa"); p.menuPausarInvisible.SetActive(false);
		Host.construyendo = false;
	}

	[Fact]
	public void J18_Tutorials() {
		// Step tutorial: each thing the player does opens the next step.
		Empezar(1, ConTutorial);
		// do; make a beam; move it; turn it; drop it; play; stop; delete it (8: none left, 9: delete off);
		// clear; move the camera; bring it back
		Action[] hacer = { () => Tocar("TutorialDo"), () => { Tocar("BotonVigaVertical"); Tocar(2, 2); },
			() => Arrastrar(Pixel(2, 2), Pixel(4, 3)), () => Arrastrar(Pixel(6.5f, 3), Pixel(4, 5.5f)), () => Tocar(-12, 8),
			() => Tocar("BotonPlay"), () => Tocar("BotonPlay"), () => { Tocar("BotonDelete"); Tocar(Pixel(4, 3)); }, null,
			() => Tocar("BotonClear"), () => Arrastrar(Pixel(6, 6), Pixel(0, 6)), () => Arrastrar(Pixel(0, 6), Pixel(6, 6)) };
		// hacer[8] is null: step 9 follows step 8 with no action.
		for (int i = 0; i < 12; i++) {
			if (hacer[i] != null) hacer[i]();
			// At most 30 frames, so a step that never arrives fails the assert instead of hanging.
			for (int f = 0; f < 30 && tuto.step <= i; f++) Escenas.UnFrame();
			Assert.Equal(i + 1, tuto.step);
			Escenas.Esperar(0.3f); // a player's pace: no double touches
		}
		Tocar("TutorialCancelar");
		Assert.Null(F("Step12"));
		Assert.False(tuto.scriptTimer.parar);
		Tocar("BotonPausa"); // the pause menu waited for its end
		Assert.NotNull(F("MenuPausa"));
		Empezar(1, ConTutorial); // skipped at once
		Tocar("TutorialSkip");
		Assert.Null(F("Tutorial"));
		Assert.NotNull(F("BotonVigaVertical"));

		// Demonstration hand: makes a beam by its own touches, plays every phase, shows the final picture and
		// gives the input back; a tap on the picture ends it.
		Empezar(1, ConMano);
		Tocar("Empezar");
		Assert.NotNull(F("SkipDemo"));
		// 12 s are enough for the hand to lay its vertical beam.
		Escenas.Esperar(12);
		Assert.Equal("VigaVertical", crear.ultimoCreado.tag);
		Assert.True(input.controlado); // the player's touches wait
		// 80 s more run every phase through to the final picture.
		Escenas.Esperar(80);
		Assert.Equal("tutorialFinal", F("TutorialInicio").guiTexture.texture.name);
		Assert.False(input.controlado);
		Tocar("TutorialInicio");
		Assert.Null(F("Mano"));
		Assert.NotNull(F("BotonPausa"));
		Assert.False(mano.timer.parar);
		Empezar(1, ConMano); // skipped halfway: its pieces go, the tools and the pause button come back
		Tocar("Empezar");
		Escenas.Esperar(20);
		// 20 s in, the hand has made two pieces.
		Assert.Equal(2, crear.objetosCreados.Count);
		Tocar("SkipDemo");
		Escenas.Esperar(0.2f);
		Assert.Null(F("VigaVertical(Clone)"));
		Assert.Null(F("Mano"));
		Assert.NotNull(F("BotonPausa"));
		Assert.NotNull(F("BotonVigaHorizontal"));

		// Presentation: holds input and timer, fades out from 2.5 s (or a tap) over a second, gives them back.
		Empezar(1, ConPresentacion);
		// Mid-fade here; 0.6 s more ends it.
		Assert.InRange(F("Presentacion").guiTexture.color.a, 0.3f, 0.7f);
		Assert.True(input.controlado && config.scriptTimer.parar);
		Escenas.Esperar(0.6f);
		Assert.Null(F("Presentacion"));
		Assert.NotNull(F("BotonPausa"));
		Assert.False(input.controlado || config.scriptTimer.parar);
		// ConPresentacion ignores its argument, so null works; the scene is loaded without
		// Empezar.
		Escenas.Cargar(2); ConPresentacion(null);
		// The tap at 1 s starts the fade, and 1 s later, at 2 s, the picture is gone, before 2.5
		// s.
		Escenas.Esperar(1); Escenas.Tocar(480, 320); Escenas.Esperar(1);
		Assert.Null(F("Presentacion")); // gone before 2.5 s
		Assert.Empty(Host.errores);
	}
}
