// Scene 0: the logo intro.
using UnityEngine;

public static partial class Escenas {
	/// <summary>
	/// Adds the component types in the order given; with none listed, the object is bare.
	/// </summary>
	public static GameObject Objeto(string nombre, params System.Type[] componentes) {
		GameObject g = new GameObject(nombre);
		foreach (System.Type t in componentes) g.AddComponent(t);
		return g;
	}

	// A GUITexture at a screen fraction, showing a blank texture of that name.
	static GameObject Imagen(string nombre, string textura, float x, float y, Rect recuadro) {
		GameObject g = Objeto(nombre, typeof(GUITexture));
		g.transform.position = new Vector3(x, y, 0);
		// Scale zero makes the GUITexture's size come only from pixelInset, in pixels, while the
		// position is a screen fraction.
		g.transform.localScale = Vector3.zero;
		g.guiTexture.texture = Textura(textura);
		g.guiTexture.pixelInset = recuadro;
		return g;
	}

	/// <summary>
	/// A 1x1 texture that carries only its name, which Pantalla prints and the tests compare.
	/// </summary>
	static Texture Textura(string nombre) { return new Texture2D(1, 1) { name = nombre }; }

	static GameObject Camara() {
		GameObject c = Objeto("Camara", typeof(Camera), typeof(AudioSource));
		c.tag = "MainCamera";
		// Half the view height: 320 gives 640 units, the height of the 960x640 intro image.
		c.camera.orthographicSize = 320;
		c.transform.position = new Vector3(0, 0, -10);
		// Musica starts the intro song itself, so nothing should play before it.
		c.audio.playOnAwake = false;
		return c;
	}

	// The camera's music: the intro song, then CambiarCancion's looping one; a second source for the effects.
	static CambiarCancion Musica(GameObject camara, string intro, string cancion) {
		camara.audio.clip = new AudioClip(intro, 6.64f);
		camara.audio.Play();
		CambiarCancion cambiar = camara.AddComponent<CambiarCancion>();
		cambiar.audioReproductor = camara.audio;
		cambiar.audioReproductorFinal = new AudioClip(cancion, 60);
		cambiar.audioReproductorEfectos = camara.AddComponent<AudioSource>();
		return cambiar;
	}

	static void Logo() {
		GameObject camara = Camara();
		GameObject fondo = Imagen("Fondo", "fondoNegro", 0, 0, new Rect(0, 0, 1, 1));
		fondo.AddComponent<ResizeFullScreen>();
		// Inactive objects aren't found by GameObject.Find; J01 expects Fondo only after about
		// 0.15 s, once ScreenSizeiPhone has activated it.
		fondo.SetActive(false);
		camara.AddComponent<ScreenSizeiPhone>().objetosActivar = new[] { fondo };
		GameObject logo = Imagen("Logo", "logoChilli", 0, 0, new Rect(0, 0, 512, 512));
		EsperaInicialLogo espera = logo.AddComponent<EsperaInicialLogo>();
		espera.logoTextoPresentsGO = Imagen("Presents", "logoPresents", 0, 0, new Rect(0, 0, 256, 64));
		// It starts with the plain logo; EsperaInicialLogo swaps in logoChilliMordido later (J01
		// checks this after 1 s).
		espera.logoChilliMordidoGO = Imagen("LogoMordido", "logoChilli", 0, 0, new Rect(0, 0, 512, 512));
		foreach (GameObject g in new[] { logo, espera.logoTextoPresentsGO, espera.logoChilliMordidoGO }) {
			PosicionDinamica posicion = g.AddComponent<PosicionDinamica>();
			posicion.tipoCentrado = 4;
			// Half the inset height: 256 for the 512-pixel logos and 32 for the 64-pixel Presents
			// text.
			posicion.desplazamientoY = (int)g.guiTexture.pixelInset.height / 2;
		}
		espera.logoChilliMordido = Textura("logoChilliMordido");
		espera.logoZaltaNix = Textura("logoZaltaNix");
		espera.dornerexAudio = new AudioClip("dornerex", 1.5f);
		espera.musicaIntro = new AudioClip("musicaIntro", 20);
		espera.intro = Imagen("Intro", "intro", 0, 0, new Rect(0, 0, 960, 640));
		// A 20-second clip whose event at its very end calls Activar on the intro's components,
		// which is how the intro reaches the menu without a tap.
		AnimationClip animacion = new AnimationClip { name = "intro", length = 20 };
		animacion.AddEvent(new AnimationEvent { functionName = "Activar", time = 20 });
		espera.intro.AddComponent<Animation>().clip = animacion;
		espera.intro.AddComponent<DesactivarObjetosParaAnimacion>().esperaInicialLogo = espera;
		// Intro and Loading stay inactive until EsperaInicialLogo turns them on; J01 expects
		// Loading right after the tap.
		espera.intro.SetActive(false);
		espera.loading = Imagen("Loading", "loading", 0, 0, new Rect(0, 0, 960, 640));
		espera.loading.SetActive(false);
	}
}
