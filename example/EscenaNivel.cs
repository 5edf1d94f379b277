// Scenes 2 and up: level n. The camera shows 30x20 world units (32 px a unit) and opens panning from x 10
// to x 0; the character starts on the ground at the left, the goal is at the right.
using System;
using System.Linq;
using UnityEngine;

public static partial class Escenas {
	static void Nivel(int n) {
		// Ten digit textures, num0 to num9, where index i holds digit i. The timer, the score, the
		// saved counter and the summary all share this one array.
		Texture[] numeros = Enumerable.Range(0, 10).Select(i => Textura("num" + i)).ToArray();
		GameObject juego = Objeto("_Juego", typeof(InputManager), typeof(CrearPiezas_Iphone));
		CrearPiezas_Iphone crear = juego.GetComponent<CrearPiezas_Iphone>();
		// There are seven flags, one for each button number from 0 to 6 that the Boton calls below
		// hand out: play, clear, delete and the four tools.
		crear.valoresBotonesGUI = new bool[7];
		crear.sonidos = Sonidos("colocar", "borrar");

		GameObject camara = Camara();
		// The Camera maps one pixel to orthographicSize * 2 / Screen.height units. On the
		// 640-pixel-high layout used by the full-screen images, that is 20 / 640 = 1/32 of a unit.
		camara.camera.orthographicSize = 10;
		CambiarCancion cancion = Musica(camara, "cancionIntro", "cancionNivel");
		CamaraControl control = camara.AddComponent<CamaraControl>();
		control.MaxDer_X = 10; control.MaxIzq_X = control.MaxUp_Y = control.MaxDown_Y = 0;
		control.camara = camara.camera;
		control.scriptCrearPiezas = crear;
		crear.camaraPrincipal = camara.camera;
		crear.cambiarCancion = cancion;

		GameObject escenario = Objeto("Escenario");
		ConfigEscenario config = Objeto("_ConfigEscenario", typeof(ConfigEscenario)).GetComponent<ConfigEscenario>();
		config.transform.parent = escenario.transform;
		config.numNivelActual = n;
		// Magnet and undefined pieces get a count of 0. No GUI_seleccionpieza button is built for
		// them, so they appear only as plain images in the toolbar.
		config.numPiezasHorizontales = 3; config.numPiezasVerticales = 2; config.numPiezasMaderaHorizontales = 1; config.numPiezasMuelle = 1;
		config.numPiezasIman = config.numPiezasIndefinido = 0;
		config.imagenNivelEscenario = Imagen("Banner", "banner", 0.5f, 0.5f, new Rect(-128, 100, 256, 128)).guiTexture;
		crear.scriptConfigEscenario = config;
		Objeto("CantidadesFiguras", typeof(GUI_CantidadesFiguras)).GetComponent<GUI_CantidadesFiguras>().scriptConfigEscenario = config;

		Tiempo tiempo = Objeto("Timer", typeof(Tiempo)).GetComponent<Tiempo>();
		tiempo.texturaNumeros = numeros;
		// Cifras places the four clock digits at x 420, 444, 468 and 492, all at y 590. The first
		// two are minutes and the last two are seconds.
		GUITexture[] reloj = Cifras("Reloj", 4, 420, 590);
		tiempo.minuto1 = reloj[0]; tiempo.minuto2 = reloj[1]; tiempo.segundo1 = reloj[2]; tiempo.segundo2 = reloj[3];
		config.scriptTimer = tiempo;
		// The score (999 at the start, going down) and the saved-characters counter, beside the timer.
		ContadorScore contadorScore = Objeto("Score", typeof(ContadorScore)).GetComponent<ContadorScore>();
		// These three digits sit at x 560, 584 and 608. The counter gets one int slot for each of
		// its digit images, and the saved counter below does the same.
		contadorScore.cifrasObjetos = Cifras("CifraScore", 3, 560, 590);
		contadorScore.texturaNumeros = numeros; contadorScore.cifras = new int[3];
		ContadorSavedMordis salvados = Objeto("Salvados", typeof(ContadorSavedMordis)).GetComponent<ContadorSavedMordis>();
		salvados.cifrasObjetos = Cifras("CifraSalvados", 3, 680, 590);
		salvados.texturaNumeros = numeros; salvados.cifras = new int[3];

		// The buttons: play, clear and delete at the right, the four tools at the bottom left with their counters above.
		crear.GUI_Play = Boton(crear, 0, "BotonPlay", 880, 560);
		crear.GUI_Clear = Boton(crear, 1, "BotonClear", 880, 480);
		crear.GUI_Delete = Boton(crear, 2, "BotonDelete", 880, 400);
		crear.GUI_seleccionpieza1 = Boton(crear, 3, "BotonVigaHorizontal", 20, 20);
		crear.GUI_seleccionpieza2 = Boton(crear, 4, "BotonVigaVertical", 100, 20);
		crear.GUI_seleccionpieza3 = Boton(crear, 5, "BotonMadera", 180, 20);
		crear.GUI_seleccionpieza4 = Boton(crear, 6, "BotonMuelle", 260, 20);
		// There are eight digits in one row, two for each tool in button order: horizontal beam,
		// vertical beam, wood, spring.
		GUITexture[] cifras = Cifras("NumPieza", 8, 20, 100);
		NumPiezas numPiezas = Objeto("NumPiezas", typeof(NumPiezas)).GetComponent<NumPiezas>();
		numPiezas.numVigaHori1 = cifras[0]; numPiezas.numVigaHori2 = cifras[1]; numPiezas.numVigaVerti1 = cifras[2]; numPiezas.numVigaVerti2 = cifras[3];
		numPiezas.numPalo1 = cifras[4]; numPiezas.numPalo2 = cifras[5]; numPiezas.numMuelle1 = cifras[6]; numPiezas.numMuelle2 = cifras[7];
		numPiezas.configEscenario = config;
		numPiezas.tiempo = tiempo;
		config.numPiezas = numPiezas;
		GameObject barra = Objeto("BarraHerramientas", typeof(V2_GUI_BarraHerramientas));
		// The toolbar gets six objects in this order: the four tool buttons' objects, then the
		// magnet and undefined images.
		barra.GetComponent<V2_GUI_BarraHerramientas>().objetosHerramientas = new[] { crear.GUI_seleccionpieza1, crear.GUI_seleccionpieza2, crear.GUI_seleccionpieza3, crear.GUI_seleccionpieza4 }
			.Select(b => b.gameObject).Concat(new[] { Imagen("BotonIman", "BotonIman", 0, 0, new Rect(340, 20, 64, 64)), Imagen("BotonIndefinido", "BotonIndefinido", 0, 0, new Rect(420, 20, 64, 64)) }).ToArray();

		// The background lies at z 5, behind the ground and the character at z 0. Its box is 100
		// by 60 units, which covers far more than the 30 by 20 view.
		GameObject fondo = Objeto("Fondo", typeof(BoxCollider));
		fondo.tag = "FondoEscenario";
		Colocar(fondo, new Vector3(10, 0, 5), new Vector3(100, 60, 1));
		GameObject suelo = Objeto("Suelo", typeof(BoxCollider), typeof(MeshRenderer));
		suelo.tag = "Escenario";
		// The ground is 60 wide around x 10, so it spans x -20 to 40. Its top is at -8 + 1 = -7.
		Colocar(suelo, new Vector3(10, -8, 0), new Vector3(60, 2, 1));

		GameObject personaje = Objeto("Personaje", typeof(MeshRenderer), typeof(BoxCollider), typeof(Rigidbody), typeof(ConstantForce), typeof(PersonajePrincipal), typeof(SpritePersonaje));
		personaje.tag = "Player";
		// The character is 2 tall and centred at y -6, so its bottom is at -7, exactly on the
		// ground's top.
		Colocar(personaje, new Vector3(-10, -6, 0), new Vector3(1.5f, 2, 1));
		personaje.constantForce.force = new Vector3(10, 0, 0);
		// The force pushes 10 units in +x, but it stays off until some other script enables it.
		personaje.constantForce.enabled = false;
		PersonajePrincipal pj = personaje.GetComponent<PersonajePrincipal>();
		pj.botonPlay = crear.GUI_Play;
		pj.gestorSonidos = cancion;
		pj.sonidos = Sonidos("caida", "muerte", "finEscenario", "muelle", "muerteSugar");
		pj.materialVida = personaje.renderer.material;
		SpritePersonaje sprite = personaje.GetComponent<SpritePersonaje>();
		sprite.scriptPersonajePrincipal = pj;
		sprite.framesParado = Fotogramas("parado", 4); sprite.framesAndando = Fotogramas("andando", 8); sprite.framesSaltando = Fotogramas("saltando", 2);
		sprite.framesCayendo = Fotogramas("cayendo", 2); sprite.framesMuerto = Fotogramas("muerto", 6);
		// The Play button and the piece creator both refer to the same character object.
		crear.bola = crear.GUI_Play.bola = personaje;

		// The goal, the summary it shows (a prefab) and the new-record sign.
		GameObject meta = Objeto("Meta", typeof(BoxCollider), typeof(ZonaGanar), typeof(XMLManager));
		// Because the goal is a trigger, Escenas.Contacto sends OnTrigger messages to both it and
		// the character, not OnCollision messages.
		meta.collider.isTrigger = true;
		Colocar(meta, new Vector3(22, -6, 0), new Vector3(2, 2, 1));
		ZonaGanar ganar = meta.GetComponent<ZonaGanar>();
		ganar.personajePrincipal = personaje;
		ganar.guiTextGanar = Imagen("Felicidades", "", 0.5f, 0.5f, new Rect(-200, 50, 400, 150)).guiTexture;
		// With no texture, Pantalla lists this image as "-" while it is enabled.
		ganar.guiTextGanar.texture = null;
		ganar.scriptConfigEscenario = config;
		ganar.scriptCrearPiezas = crear;
		ganar.xmlManager = meta.GetComponent<XMLManager>();
		// This is a 9-second clip. The AudioSource stops a non-looping clip once its time reaches
		// the length.
		ganar.musicaGanar = new AudioClip("musicaGanar", 9);
		// The summary is built in the scene and turned into a prefab further down. Its digit rows
		// take it as parent through Cifras, so they stay with it.
		GameObject resumen = Imagen("FondoDifuminado", "fondoDifuminado", 0, 0, new Rect(0, 0, 960, 640));
		AsociaContadoresMuertePlay contadores = resumen.AddComponent<AsociaContadoresMuertePlay>();
		contadores.contadorMuerte = resumen.AddComponent<ContadorMuertePlay>();
		contadores.contadorMuerte.cifras = Cifras("CifraMuerte", 3, 500, 300, resumen);
		contadores.contadorPlay = resumen.AddComponent<ContadorMuertePlay>();
		contadores.contadorPlay.cifras = Cifras("CifraPlay", 3, 500, 250, resumen);
		contadores.contadorMuerte.texturaNumeros = contadores.contadorPlay.texturaNumeros = numeros;
		contadores.totalScore = resumen.AddComponent<ContadorTotalScore>();
		contadores.totalScore.cifrasObjetos = Cifras("CifraTotal", 3, 500, 200, resumen);
		contadores.totalScore.texturasAActivar = new GUITexture[0];
		contadores.totalScore.texturaNumeros = numeros;
		contadores.totalScore.cifras = new int[3];
		ContadorScoreResumen scoreResumen = resumen.AddComponent<ContadorScoreResumen>();
		scoreResumen.cifrasObjetos = Cifras("CifraResumen", 3, 500, 350, resumen);
		scoreResumen.texturasAActivar = new GUITexture[0]; scoreResumen.texturaNumeros = numeros; scoreResumen.cifras = new int[3];
		scoreResumen.scriptConfigEscenario = config;
		ganar.prefabFondoDifuminado = Host.HacerPrefab(resumen);
		Imagen("_GUI", "nuevoRecord", 0.5f, 0.5f, new Rect(100, 100, 128, 64)).guiTexture.enabled = false;
		// The cage beside the goal opens on winning; on a world's 7th level the freed character plays its frames in it.
		GameObject jaula = Objeto("Jaula", typeof(MeshRenderer));
		Colocar(jaula, new Vector3(24, -6, 0.5f), new Vector3(2, 3, 1));
		jaula.renderer.material.mainTexture = Textura("jaula");
		// Worked example: for n = 7, 14 or 21 the else branch builds the freed character in place
		// of JaulaLiberada; n = 8 gives 8 % 7 = 1 and takes this branch. Since n is the scene
		// index minus 1, scene 8 is level 7.
		if (n % 7 != 0) {
			JaulaLiberada liberada = jaula.AddComponent<JaulaLiberada>();
			liberada.configEscenario = config; liberada.texturaLiberada = (Texture2D)Textura("jaulaLiberada");
		} else {
			ZonaFinal7 final = Objeto("Liberado", typeof(MeshRenderer), typeof(SpriteNumEjecuciones), typeof(ZonaFinal7)).GetComponent<ZonaFinal7>();
			Colocar(final.gameObject, new Vector3(24, -6, 0), new Vector3(1.5f, 2, 1));
			final.scriptConfigEscenario = config; final.jaula = jaula.renderer; final.jaulaLibre = (Texture2D)Textura("jaulaLiberada");
			final.scriptSprite = final.GetComponent<SpriteNumEjecuciones>();
			final.scriptSprite.frames = Fotogramas("liberado", 4);
			// The freed character's frame script starts disabled.
			final.scriptSprite.enabled = false;
		}

		// The pause button and its menu: continue, solution, exit, help.
		GameObject fondoPausa = Imagen("FondoPausa", "fondoDifuminado", 0, 0, new Rect(0, 0, 960, 640));
		GameObject ayuda = Imagen("Ayuda", "ayuda", 0, 0, new Rect(0, 0, 960, 640));
		GameObject solucion = Imagen("Solucion", "solucion", 0, 0, new Rect(0, 0, 960, 640));
		solucion.AddComponent<SalirSolucion>();
		GameObject cargando = Imagen("Loading", "loading", 0, 0, new Rect(0, 0, 960, 640));
		MostrarMenu mostrar = Imagen("BotonPausa", "pausa", 0, 0, new Rect(20, 560, 64, 64)).AddComponent<MostrarMenu>();
		mostrar.menuPause = Objeto("MenuPausa");
		string[] opciones = { "Continuar", "VerSolucion", "Salir", "VerAyuda" };
		for (int i = 0; i < opciones.Length; i++) {
			// The rows fall 80 pixels per option, giving y 400, 320, 240 and 160. The index i
			// becomes tipo: 0 continue, 1 solution, 2 exit, 3 help.
			BotonMenuPausa b = Imagen(opciones[i], opciones[i], 0, 0, new Rect(380, 400 - 80 * i, 200, 64)).AddComponent<BotonMenuPausa>();
			b.transform.parent = mostrar.menuPause.transform;
			b.tipo = i; b.solucion = solucion; b.botonPausar = mostrar; b.loading = cargando; b.texturaOver = Textura(opciones[i] + "Over");
			b.fondoGanarDifuminado = fondoPausa; b.ayuda = ayuda;
			// This is reassigned on every pass, so it ends as the last button, help (i = 3).
			mostrar.menuBotonPausaAyuda = b;
		}
		mostrar.scriptCrearPiezas = crear; mostrar.timer = tiempo; mostrar.fondoGanarDifuminado = fondoPausa; mostrar.ayuda = ayuda;
		// Everything is wired up first and then deactivated. The pause buttons are children of
		// menuPause, so they are inactive in the hierarchy too, and Pantalla skips them.
		foreach (GameObject g in new[] { fondoPausa, ayuda, solucion, cargando, mostrar.menuPause }) g.SetActive(false);

		// The piece prefabs: placed as kinematic triggers, solid and falling once dropped. Parts are thinner than
		// their piece, so a touch finds the piece.
		GameObject viga = Pieza("VigaHorizontal", new Vector3(4, 0.5f, 1), true);
		crear.vigaHorizontal = Host.HacerPrefab(viga);
		viga = Pieza("VigaVertical", new Vector3(0.5f, 4, 1), true);
		// The parent's scale (0.5, 4, 1) multiplies these. Each end part is 0.4 tall in the world,
		// centred at y ±1.8, so together they cover the beam's last 0.4 units at each end (1.6 to
		// 2.0).
		Parte(viga, "Colisiones2", new Vector3(0, 0.45f, 0), new Vector3(1, 0.1f, 0.5f), typeof(BoxCollider));
		Parte(viga, "Colisiones3", new Vector3(0, -0.45f, 0), new Vector3(1, 0.1f, 0.5f), typeof(BoxCollider));
		crear.vigaVertical = Host.HacerPrefab(viga);
		GameObject madera = Pieza("MaderaHorizontal", Vector3.one, false);
		((BoxCollider)madera.collider).size = new Vector3(4, 0.4f, 1);
		foreach (string parte in new[] { "Madera1", "Madera2" }) {
			// Each half is 2 wide, centred at x -1 or x 1, so the halves cover -2 to 0 and 0 to 2:
			// the whole 4-unit collider.
			GameObject m = Parte(madera, parte, new Vector3(parte == "Madera1" ? -1 : 1, 0, 0), new Vector3(2, 0.4f, 0.5f), typeof(MeshRenderer), typeof(BoxCollider), typeof(MaderaHijaBorrar));
			m.tag = "MaderaHorizontal";
			m.GetComponent<MaderaHijaBorrar>().hermanoAEliminar = madera;
			m.GetComponent<MaderaHijaBorrar>().materialColision = Rojo();
			// Only the second half gets a Rigidbody, and it is kinematic.
			if (parte == "Madera2") m.AddComponent<Rigidbody>().isKinematic = true;
		}
		crear.maderaHorizontal = Host.HacerPrefab(madera);
		GameObject muelle = Pieza("Muelle", new Vector3(1.5f, 1, 1), true);
		// Under the spring's scale (1.5, 1, 1), this child covers y 0.3 to 0.5, the top band of
		// the 1-unit-tall spring.
		MuelleHijoBorrar hijo = Parte(muelle, "MuelleHijo", new Vector3(0, 0.4f, 0), new Vector3(1, 0.2f, 0.5f), typeof(MeshRenderer), typeof(BoxCollider), typeof(MuelleHijoBorrar)).GetComponent<MuelleHijoBorrar>();
		hijo.hermanoAEliminar = muelle;
		hijo.materialColision = Rojo();
		crear.muelle = Host.HacerPrefab(muelle);

		// The positioning wheel: the inner disc moves the piece, the outer ring turns it. Its collider is deep, so
		// a touch on the piece inside it finds the wheel.
		GameObject rueda = Objeto("MenuPosicionar", typeof(MenuPosicionar));
		MenuPosicionar menu = rueda.GetComponent<MenuPosicionar>();
		menu.ruedaExterna = Parte(rueda, "RuedaExterna", Vector3.zero, new Vector3(6, 6, 1), typeof(MeshRenderer), typeof(BoxCollider));
		((BoxCollider)menu.ruedaExterna.collider).size = new Vector3(1, 1, 6);
		// The inner disc has no collider. Among the wheel's objects, only the outer ring's box
		// answers raycasts.
		menu.ruedaInterna = Parte(rueda, "RuedaInterna", Vector3.zero, new Vector3(3, 3, 1), typeof(MeshRenderer));
		menu.textureOverRuedaExterna = Textura("ruedaExternaOver");
		menu.textureOverRuedaInterna = Textura("ruedaInternaOver");
		crear.prefabMenuPosicionar = Host.HacerPrefab(rueda);
	}

	/// <summary>
	/// This sets the world position but the local scale. The two match only for unparented objects,
	/// which is how it is used here.
	/// </summary>
	static void Colocar(GameObject g, Vector3 posicion, Vector3 escala) {
		g.transform.position = posicion;
		g.transform.localScale = escala;
	}

	static GUI_seleccionpieza Boton(CrearPiezas_Iphone crear, int numero, string nombre, float x, float y) {
		// Each button is a 64-pixel square, and it swaps to the texture with the same name plus
		// "Over".
		GUI_seleccionpieza b = Imagen(nombre, nombre, 0, 0, new Rect(x, y, 64, 64)).AddComponent<GUI_seleccionpieza>();
		b.numBoton = numero;
		b.scriptCrearPiezas = crear;
		b.texturaOver = Textura(nombre + "Over");
		return b;
	}

	// A row of digit images, 24 px apart.
	static GUITexture[] Cifras(string nombre, int cantidad, float x, float y, GameObject padre = null) {
		return Enumerable.Range(0, cantidad).Select(i => {
			// Every digit starts out showing num0.
			GameObject g = Imagen(nombre + i, "num0", 0, 0, new Rect(x + 24 * i, y, 24, 32));
			if (padre != null) g.transform.parent = padre.transform;
			return g.guiTexture;
		}).ToArray();
	}

	static GameObject Pieza(string nombre, Vector3 escala, bool conMalla) {
		GameObject g = Objeto(nombre, typeof(BoxCollider), typeof(Rigidbody), typeof(ObjetosEscenario));
		if (conMalla) g.AddComponent<MeshRenderer>();
		// The tag is the same as the name, for example "VigaHorizontal". This is how each kind of
		// piece is told apart.
		g.tag = nombre;
		g.transform.localScale = escala;
		g.collider.isTrigger = true;
		// A placed piece is a trigger with a kinematic body and no gravity. The Rigidbody stub
		// moves nothing by itself either way.
		g.rigidbody.isKinematic = true;
		g.rigidbody.useGravity = false;
		g.GetComponent<ObjetosEscenario>().materialColision = Rojo();
		return g;
	}

	static GameObject Parte(GameObject padre, string nombre, Vector3 posicion, Vector3 escala, params Type[] componentes) {
		GameObject g = Objeto(nombre, componentes);
		g.transform.parent = padre.transform;
		g.transform.localPosition = posicion;
		g.transform.localScale = escala;
		// Any part that has a collider becomes a trigger. Parts without one, such as the inner
		// wheel disc, are left as they are.
		if (g.collider != null) g.collider.isTrigger = true;
		return g;
	}

	/// <summary>
	/// Every call makes a new material, so no two pieces share the same instance.
	/// </summary>
	static Material Rojo() { return new Material { color = new Color(0.85f, 0.2f, 0, 1), name = "colision" }; }

	/// <summary>
	/// Every clip made here is 1 second long.
	/// </summary>
	static AudioClip[] Sonidos(params string[] nombres) { return nombres.Select(s => new AudioClip(s, 1)).ToArray(); }

	public static Texture2D[] Fotogramas(string nombre, int cantidad) {
		// For example, Fotogramas("andando", 8) gives 1x1 textures named andando0 to andando7.
		return Enumerable.Range(0, cantidad).Select(i => new Texture2D(1, 1) { name = nombre + i }).ToArray();
	}
}
