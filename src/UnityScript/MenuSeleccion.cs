/*
 * Drives an island-by-island level selection screen: a horizontal row of pages (one picture per
 * island) that the player swipes between, with seven level buttons, lock or number icons and
 * three-digit scores for the current page, plus page dots at the bottom. MostrarMenuSeleccion
 * builds everything on the first show and re-lays it out on later shows. Update then turns
 * InputManager drag data into a swipe state machine through moviendo, revertir and terminar, which
 * MoverPagina, RevertirMovimiento and TerminarMovimiento animate. After a finished swipe,
 * paginaActual changes and the buttons and dots are rebuilt. Level taps load a scene, and the back
 * and purchase paths hide everything after a 0.15 s fade and hand control back to MenuPrincipal.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Page state lives in paginaActual, and every per-page array is indexed with it. Each page's
/// global level index is the button slot plus paginaActual * maxBotonesPagina.
/// </summary>
[System.Serializable]
public class MenuSeleccion : MonoBehaviour
{
    public XMLStarterSeleccionNivel xmlStarter = null;
    public UIToolkit atlasToolkit = null;
    public MenuPrincipal menuPrincipal = null;
    public InputManager input = null;
    public bool guiPulsado = false;
    public int paginaActual = 0;
    /// <summary>
    /// Indexed [page, object]. maxObjetosPagina is 1, so only column 0 is ever filled; the loops
    /// that scan a page's objects stop at the first null.
    /// </summary>
    public UIObject[,] paginas = null;
    /// <summary>
    /// Centred resting position of each page object, recorded before the object is pushed off
    /// screen; swipe targets are computed from it.
    /// </summary>
    public Vector2[,] posicionesObjetosIniciales = null;
    System.Collections.Hashtable animaciones = null;
    /// <summary>
    /// Accumulated horizontal drag, in pixels, that a swipe must exceed to change page; anything at
    /// or below it snaps back.
    /// </summary>
    int sensibilidadWipe = 150;
    /// <summary>
    /// Upper bound on pages. maxPaginas drops to 2 when ComprobarMundosActivos finds compras[0]
    /// false.
    /// </summary>
    int maxPaginasConstante = 4;
    int maxPaginas = 4;
    int maxBotonesPagina = 7;
    int maxObjetosPagina = 1;
    /// <summary>
    /// Added to the computed level number to get the scene build index passed to
    /// Application.LoadLevel.
    /// </summary>
    int margenInicioLevelsInterno = 1;
    bool cargandoLevel = false;
    bool bloqueo = false;
    public string idioma = "en";
    public bool moviendo = false;
    public float tiempoAnimacion = 0;
    public bool revertir = false;
    public bool terminar = false;
    public Vector2 acumuladoMovimiento = Vector2.zero;
    /// <summary>
    /// Horizontal offset used to park pages off screen: pages before the current one sit at centre
    /// minus 800, pages after it at centre plus 800.
    /// </summary>
    int sizeScreenX = 800;
    /// <summary>
    /// Sign of the accumulated drag: +1 for a drag to the right, -1 for a drag to the left. A
    /// finished swipe subtracts it from paginaActual, so dragging right goes back one page.
    /// </summary>
    public int direccion = 1;
    public UIButton[] botones;
    public UIButton[] botonesNumeros;
    /// <summary>
    /// Three digit sprites per level slot; slot s (1-based) uses indices 3s-3 to 3s-1, and the
    /// highest index holds the units digit.
    /// </summary>
    public UIButton[] botonesNumerosScore;
    public UIButton[] botonesNumerosScorePoints;
    public UIButton botonComprarFullVersion = null;
    public UIButton botonComprarFullVersionTexto = null;
    public UIButton botonVolverMenuPrincipal = null;
    public UISprite[] paginado;
    /// <summary>
    /// Per-page unlock flags. A false entry makes that page show the purchase buttons instead of
    /// level buttons, and makes level taps do nothing.
    /// </summary>
    public bool[] innAppPurchases;
    public IABAndroidEventListener comprasAndroidListener = null;

	// Use this for initialization
	public virtual void Start() {
		animaciones = new Hashtable();
		innAppPurchases = new bool[maxPaginasConstante];
		// menuPrincipal must be assigned in the inspector before Start runs, or this dereference
		// fails.
		idioma = menuPrincipal.idiomaPrefijo;
	}
	
	/// <summary>
	/// Runs as a coroutine. The first branch, taken while paginas is null, creates every object.
	/// The second branch only waits for the previous fade, then un-hides and re-positions the
	/// existing pages before rebuilding the buttons.
	/// </summary>
	public virtual System.Collections.IEnumerator MostrarMenuSeleccion() {
		{
			int i = 0;
			// Resets every flag to unlocked; ComprobarMundosActivos then locks pages 1 and up if
			// compras[0] is false.
			while ( i < maxPaginasConstante ) {
				innAppPurchases[i] = true;
				i++;
			}
		}
		ComprobarMundosActivos();
		ConstruirPuntosPaginas();
		if ( paginas == null ) {
			botonVolverMenuPrincipal = UIButton.create(atlasToolkit, "boton_atras.png", "boton_atras.png", 0, 0, 20);
			botonVolverMenuPrincipal.pixelsFromBottomLeft(20, 20);
			botonVolverMenuPrincipal.onTouchDown += delegate(UIButton boton) {
				OnBotonMenuPrincipal();
			};
			paginas = new UIObject[maxPaginas, maxObjetosPagina];
			posicionesObjetosIniciales = new Vector2[maxPaginas, maxObjetosPagina];
			paginas[0,0] = UIButton.create(atlasToolkit, "isla_pradera.png", "isla_pradera.png", 0, 0, 20);
			// Centres the page horizontally and raises it 120 px above the vertical centre,
			// measured from the top-left.
			paginas[0, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[0, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[0, 0].width / 2));
			// Recorded before the shift below, so it is the centred position that swipes return to
			// or offset from.
			posicionesObjetosIniciales[0, 0] = paginas[0, 0].position;
			// Pages left of the current one are parked 800 px to the left, pages right of it 800
			// px to the right; the current page stays centred.
			if ( paginaActual > 0 ) {
				CambiarPosicionX(paginas[0, 0], paginas[0, 0].position.x - sizeScreenX);
			}
			else {
				if ( paginaActual < 0 ) {
					CambiarPosicionX(paginas[0, 0], paginas[0, 0].position.x + sizeScreenX);
				}
			}
			// Page 1's flag decides the whole layout: if set, islands 1 to 3 are built; otherwise
			// page 1 becomes a purchase page, and with maxPaginas at 2 no further pages exist.
			if ( ((bool)innAppPurchases[1]) ) {
				paginas[1, 0] = UIButton.create(atlasToolkit, "isla_desierto.png", "isla_desierto.png", 0, 0, 20);
				paginas[1, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[1, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[1, 0].width / 2));
				posicionesObjetosIniciales[1, 0] = new Vector2(paginas[1, 0].position.x, paginas[1, 0].position.y);
				if ( paginaActual > 1 ) {
					CambiarPosicionX(paginas[1, 0], paginas[1, 0].position.x - sizeScreenX);
				}
				else {
					if ( paginaActual < 1 ) {
						CambiarPosicionX(paginas[1, 0], paginas[1, 0].position.x + sizeScreenX);
					}
				}
				paginas[2, 0] = UIButton.create(atlasToolkit, "isla_nevada.png", "isla_nevada.png", 0, 0, 20);
				paginas[2, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[2, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[2, 0].width / 2));
				posicionesObjetosIniciales[2, 0] = new Vector2(paginas[2, 0].position.x, paginas[2, 0].position.y);
				if ( paginaActual > 2 ) {
					CambiarPosicionX(paginas[2, 0], paginas[2, 0].position.x - sizeScreenX);
				}
				else {
					if ( paginaActual < 2 ) {
						CambiarPosicionX(paginas[2, 0], paginas[2, 0].position.x + sizeScreenX);
					}
				}
				paginas[3, 0] = UIButton.create(atlasToolkit, "isla_volcan.png", "isla_volcan.png", 0, 0, 20);
				paginas[3, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[3, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[3, 0].width / 2));
				posicionesObjetosIniciales[3, 0] = new Vector2(paginas[3, 0].position.x, paginas[3, 0].position.y);
				if ( paginaActual > 3 ) {
					CambiarPosicionX(paginas[3, 0], paginas[3, 0].position.x - sizeScreenX);
				}
				else {
					if ( paginaActual < 3 ) {
						CambiarPosicionX(paginas[3, 0], paginas[3, 0].position.x + sizeScreenX);
					}
				}
			}
			else {
				paginas[1, 0] = UIButton.create(atlasToolkit, "full_version_image.png", "full_version_image.png", 0, 0, 20);
				paginas[1, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[1, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[1, 0].width / 2));
				posicionesObjetosIniciales[1, 0] = new Vector2(paginas[1, 0].position.x, paginas[1, 0].position.y);
				((UIButton)paginas[ 1 , 0]).onTouchDown += delegate(UIButton boton) {
					OnBotonPurchaseFull();
				};
				// The purchase button is placed relative to page 1's centred position, 84 px right
				// and 320 px lower, before page 1 is shifted off screen. It has no parking offset,
				// so it stays hidden until MostrarBotones reveals it on that page.
				botonComprarFullVersion = UIButton.create(atlasToolkit, "boton_full_version.png", "boton_full_version.png", 0, 0, 0);
				botonComprarFullVersion.position = paginas[1, 0].position;
				CambiarPosicionX(botonComprarFullVersion, botonComprarFullVersion.position.x + 84);
				CambiarPosicionY(botonComprarFullVersion, botonComprarFullVersion.position.y - 320);
				botonComprarFullVersion.hidden = true;
				CambiarPosicionZ(botonComprarFullVersion, 0);
				botonComprarFullVersion.onTouchDown += delegate(UIButton boton) {
					OnBotonPurchaseFull();
				};
				// The label sprite name is prefixed with the language code from MenuPrincipal. It
				// sits 14 px below and 4 px right of the button.
				botonComprarFullVersionTexto = UIButton.create(atlasToolkit, idioma + "_boton_full_version.png", idioma + "_boton_full_version.png", 0, 0, 0);
				botonComprarFullVersionTexto.position = botonComprarFullVersion.position;
				CambiarPosicionZ(botonComprarFullVersionTexto, 0);
				CambiarPosicionY(botonComprarFullVersionTexto, botonComprarFullVersionTexto.position.y - 14);
				CambiarPosicionX(botonComprarFullVersionTexto, botonComprarFullVersionTexto.position.x + 4);
				botonComprarFullVersionTexto.hidden = true;
				botonComprarFullVersionTexto.onTouchDown += delegate(UIButton boton) {
					OnBotonPurchaseFull();
				};
				if ( paginaActual > 1 ) {
					CambiarPosicionX(paginas[1, 0], paginas[1, 0].position.x - sizeScreenX);
				}
				else {
					if ( paginaActual < 1 ) {
						CambiarPosicionX(paginas[1, 0], paginas[1, 0].position.x + sizeScreenX);
					}
				}
			}
			paginas[paginaActual, 0].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			// These arrays are allocated only on this first build; later shows reuse them, and
			// ConstruirBotones destroys and replaces their contents.
			botones = new UIButton[maxBotonesPagina];
			botonesNumeros = new UIButton[maxBotonesPagina];
			botonesNumerosScore = new UIButton[(maxBotonesPagina * 3)];
			botonesNumerosScorePoints = new UIButton[maxBotonesPagina];
			ConstruirBotones();
			MostrarBotones();
		}
		else {
			// Waits for the 0.15 s fade started elsewhere before re-laying out the pages.
			yield return (new WaitForSeconds(0.15f));
			for (int i = 0; i < maxPaginas; i++) {
				((UIButton)paginas[ i , 0]).hidden = false;
				paginas[i, 0].pixelsFromTopLeft((int)(Screen.height / 2 - paginas[i, 0].height / 2 - 120), (int)(Screen.width / 2 - paginas[i, 0].width / 2));
				// Every page, including the current one, is parked off screen here; the current
				// page is then moved back by 800 px so it ends up centred.
				if ( i < paginaActual ) {
					CambiarPosicionX(paginas[i, 0], paginas[i, 0].position.x - sizeScreenX);
				}
				else {
					CambiarPosicionX(paginas[i, 0], paginas[i, 0].position.x + sizeScreenX);
				}
			}
			((UIButton)paginas[ paginaActual , 0]).hidden = false;
			paginas[paginaActual, 0].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			CambiarPosicionX(paginas[paginaActual, 0], paginas[paginaActual, 0].position.x - sizeScreenX);
			ConstruirBotones();
			MostrarBotones();
			botonVolverMenuPrincipal.hidden = false;
		}
	}
	
	/// <summary>
	/// Fades out the current page and its buttons but leaves objects alive; Delay does the hiding
	/// once the 0.15 s fade is done.
	/// </summary>
	public virtual void OcultarMenuSeleccion() {
		OcultarBotones();
		paginas[paginaActual, 0].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
	}
	
	public virtual void OnBotonMenuPrincipal() {
		// Before hiding, globalData[1] is set to 1 and globalData[0] to the current page, so the
		// shared InputManager data records this exit and where it left off.
		InputManager.globalData[1] = 1;
		InputManager.globalData[0] = paginaActual;
		OcultarMenuSeleccion();
		StartCoroutine_Auto(Delay());
	}
	
	/// <summary>
	/// Waits for the 0.15 s fade, then hides every button and page and destroys the page dots. It
	/// hands control to MenuPrincipal and disables this component, so Update stops processing
	/// swipes.
	/// </summary>
	public virtual System.Collections.IEnumerator Delay() {
		yield return (new WaitForSeconds(0.15f));
		for (int i = 0; i < (maxBotonesPagina * 3); i++) {
			botonesNumerosScore[i].hidden = true;
		}
		for (int i = 0; i < maxBotonesPagina; i++) {
			botonesNumerosScorePoints[i].hidden = true;
			botones[i].hidden = true;
			botonesNumeros[i].hidden = true;
		}
		for (int i = 0; i < maxPaginas; i++) {
			((UIButton)paginas[ i , 0]).hidden = true;
			paginado[i].destroy();
		}
		botonVolverMenuPrincipal.hidden = true;
		menuPrincipal.enabled = false;
		menuPrincipal.MostrarMenuPrincipal();
		if ( botonComprarFullVersion != null ) {
			botonComprarFullVersion.hidden = true;
			botonComprarFullVersionTexto.hidden = true;
		}
		enabled = false;
	}
	
	/// <summary>
	/// Same teardown as Delay, without handing control back or disabling; OnBotonPurchaseFullDelay
	/// does that after its own wait.
	/// </summary>
	public virtual System.Collections.IEnumerator DelayPurchase() {
		yield return (new WaitForSeconds(0.15f));
		for (int i = 0; i < (maxBotonesPagina * 3); i++) {
			botonesNumerosScore[i].hidden = true;
		}
		for (int i = 0; i < maxBotonesPagina; i++) {
			botonesNumerosScorePoints[i].hidden = true;
			botones[i].hidden = true;
			botonesNumeros[i].hidden = true;
		}
		for (int i = 0; i < maxPaginas; i++) {
			((UIButton)paginas[ i , 0]).hidden = true;
			paginado[i].destroy();
		}
		botonVolverMenuPrincipal.hidden = true;
		if ( botonComprarFullVersion != null ) {
			botonComprarFullVersion.hidden = true;
			botonComprarFullVersionTexto.hidden = true;
		}
	}
	
	/// <summary>
	/// Which set is faded depends on the current page's flag. On a locked page only the two
	/// purchase sprites exist, and on an unlocked page the 7 level buttons, 7 numbers, 21 score
	/// digits and 7 "pts" labels are faded.
	/// </summary>
	public virtual void OcultarBotones() {
		if ( !(((bool)innAppPurchases[paginaActual])) ) {
			botonComprarFullVersion.alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonComprarFullVersionTexto.alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
		}
		else {
			botones[0].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[1].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[2].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[3].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[4].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[5].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botones[6].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[0].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[1].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[2].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[3].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[4].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[5].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonesNumeros[6].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			for (int i = 0; i < (maxBotonesPagina * 3); i++) {
				botonesNumerosScore[i].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			}
			for (int i = 0; i < maxBotonesPagina; i++) {
				botonesNumerosScorePoints[i].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			}
		}
	}
	
	/// <summary>
	/// Fades in the current page's controls and sets each level button's value to its 1-based slot,
	/// which OnBotonLoadLevel turns into a level index. Handlers are attached to whatever objects
	/// are in the arrays, so ConstruirBotones must run first to create fresh buttons.
	/// </summary>
	public virtual void MostrarBotones() {
		if ( !(((bool)innAppPurchases[paginaActual])) ) {
			botonComprarFullVersion.hidden = false;
			botonComprarFullVersionTexto.hidden = false;
			botonComprarFullVersion.alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonComprarFullVersionTexto.alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
		}
		else {
			botones[0].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[1].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[2].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[3].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[4].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[5].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[6].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botones[0].value = 1;
			botones[0].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[1].value = 2;
			botones[1].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[2].value = 3;
			botones[2].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[3].value = 4;
			botones[3].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[4].value = 5;
			botones[4].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[5].value = 6;
			botones[5].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botones[6].value = 7;
			botones[6].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[0].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[1].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[2].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[3].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[4].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[5].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[6].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			botonesNumeros[0].value = 1;
			botonesNumeros[0].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[1].value = 2;
			botonesNumeros[1].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[2].value = 3;
			botonesNumeros[2].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[3].value = 4;
			botonesNumeros[3].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[4].value = 5;
			botonesNumeros[4].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[5].value = 6;
			botonesNumeros[5].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			botonesNumeros[6].value = 7;
			botonesNumeros[6].onTouchDown += new System.Action<UIButton>(this.OnBotonLoadLevel);
			for (int i = 0; i < (maxBotonesPagina * 3); i++) {
				botonesNumerosScore[i].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
				botonesNumerosScore[i].hidden = false;
			}
			for (int i = 0; i < maxBotonesPagina; i++) {
				botonesNumerosScorePoints[i].alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
				botonesNumerosScorePoints[i].hidden = false;
				botones[i].hidden = false;
				botonesNumeros[i].hidden = false;
			}
		}
	}
	
	public virtual void ConstruirBotones() {
		// Locked pages have no level buttons, so the previous page's buttons stay as they are.
		if ( !(((bool)innAppPurchases[paginaActual])) ) {
			return;
		}
		System.String nombreIsla = null;
		bool constructor = false;
		switch (paginaActual) {
			case 0: {
				nombreIsla = "pradera";
				break;
			}
			case 1: {
				nombreIsla = "desierto";
				break;
			}
			case 2: {
				nombreIsla = "nevado";
				break;
			}
			case 3: {
				nombreIsla = "volcano";
				break;
			}
			default: {
				nombreIsla = "pradera";
				break;
			}
		}
		// A null first slot means the arrays were just allocated, so there is nothing to destroy
		// yet and the score and number cleanup below is also skipped.
		if ( botones[0] != null ) {
			botones[0].destroy();
			botones[1].destroy();
			botones[2].destroy();
			botones[3].destroy();
			botones[4].destroy();
			botones[5].destroy();
			botones[6].destroy();
		}
		else {
			constructor = true;
		}
		botones[0] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		// All seven buttons sit at 53% of screen height, with left edges from 9% to 81% of the
		// width in steps of 12%.
		botones[0].positionFromTopLeft(0.53f, 0.09f);
		botones[1] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[1].positionFromTopLeft(0.53f, 0.21f);
		botones[2] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[2].positionFromTopLeft(0.53f, 0.33f);
		botones[3] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[3].positionFromTopLeft(0.53f, 0.45f);
		botones[4] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[4].positionFromTopLeft(0.53f, 0.57f);
		botones[5] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[5].positionFromTopLeft(0.53f, 0.69f);
		botones[6] = UIButton.create(atlasToolkit, "nivel_" + nombreIsla + ".png", "nivel_" + nombreIsla + ".png", 0, 0, 0);
		botones[6].positionFromTopLeft(0.53f, 0.81f);
		if ( !(constructor) ) {
			DestruirScoreBoton();
			DestruirNumerosBotones();
		}
		float desplazamientoY = 0.09f;
		int j = 0;
		System.String estado = System.String.Empty;
		for (j = 0; j < maxBotonesPagina; j++) {
			// niveles is indexed by global level. For example, page 1, slot j = 2 reads
			// niveles[9]; false shows the lock sprite, true shows the digit j + 1.
			if ( !(xmlStarter.niveles[(j + paginaActual * maxBotonesPagina)]) ) {
				estado = "candado";
			}
			else {
				estado = (j + 1).ToString();
			}
			botonesNumeros[j] = UIButton.create(atlasToolkit, estado + ".png", estado + ".png", 0, 0, -1);
			botonesNumeros[j].positionFromTopLeft(0.53f, desplazamientoY);
			// Centres the icon horizontally over its level button and raises it 10 px from
			// vertical centring.
			CambiarPosicionX(botonesNumeros[j], botonesNumeros[j].position.x + (botones[j].width / 2 - botonesNumeros[j].width / 2));
			CambiarPosicionY(botonesNumeros[j], botonesNumeros[j].position.y - (botones[j].height / 2 - botonesNumeros[j].height / 2 - 10));
			desplazamientoY = desplazamientoY + 0.12f;
		}
		for (j = 0; j < maxBotonesPagina; j++) {
			// Passes the 1-based global level and the 1-based slot; for example, page 1, j = 2
			// gives nivel 10 and nivelInterno 3.
			ConstruirScoreBoton(j + 1 + maxBotonesPagina * paginaActual, j + 1);
		}
	}
	
	/// <summary>
	/// Swipe state machine. moviendo marks an active drag, revertir a snap-back animation and
	/// terminar a page-change animation; bloqueo freezes it all during a purchase.
	/// </summary>
	public virtual void Update() {
		if ( bloqueo ) {
			return;
		}
		if ( moviendo ) {
			// A drag whose accumulated distance is at most 150 px snaps back once the finger
			// lifts; a longer one commits the page change as soon as it is exceeded, unless a GUI
			// element is being touched.
			if ( !(Mathf.Abs(acumuladoMovimiento.x) > sensibilidadWipe) ) {
				if ( !input.pulsado && !revertir ) {
					revertir = true;
					RevertirMovimiento();
				}
			}
			else if ( !guiPulsado && moviendo && !terminar ) {
				terminar = true;
				TerminarMovimiento();
				OcultarBotones();
			}
			// Both animations last 0.5 s from tiempoAnimacion; the state is cleared only after
			// that time has passed.
			if ( revertir && !(tiempoAnimacion + 0.5f >= Time.time) ) {
				revertir = false;
				moviendo = false;
				acumuladoMovimiento = Vector2.zero;
				botonVolverMenuPrincipal.hidden = false;
			}
			if ( terminar && !(tiempoAnimacion + 0.5f >= Time.time) ) {
				terminar = false;
				moviendo = false;
				acumuladoMovimiento = Vector2.zero;
				// Dragging left gives direccion = -1, so paginaActual grows by one; dragging right
				// moves back a page.
				paginaActual -= direccion;
				ConstruirBotones();
				MostrarBotones();
				botonVolverMenuPrincipal.hidden = false;
				ConstruirPuntosPaginas();
			}
		}
		// The first Moved frame only arms the drag and zeroes the accumulator; movement is applied
		// from the next frame onward.
		if ( input.pulsado && input.inputPhase == InputPhase.Moved && !guiPulsado && !revertir && !terminar ) {
			if ( !moviendo ) {
				moviendo = true;
				acumuladoMovimiento = Vector2.zero;
			}
			else {
				MoverPagina();
			}
		}
	}
	
	public virtual void MoverPagina() {
		if ( paginas == null ) {
			return;
		}
		botonVolverMenuPrincipal.hidden = true;
		for (int i = 0; i < maxObjetosPagina; i++) {
			if ( paginas[paginaActual, i] != null ) {
				// The accumulated drag sets direccion. Unity's Mathf.Sign returns 1 for zero, so
				// an exactly zero total counts as a rightward drag.
				acumuladoMovimiento.x = acumuladoMovimiento.x + input.deltaPosition.x;
				direccion = (int)(Mathf.Sign(acumuladoMovimiento.x));
				// Dragging right on the first page or left on the last page stops the drag at
				// once, leaving the page where it is.
				if ( EnLimites() ) {
					botonVolverMenuPrincipal.hidden = false;
					moviendo = false;
					break;
				}
				CambiarPosicionX(paginas[paginaActual, i], paginas[paginaActual, i].position.x + input.deltaPosition.x);
			}
			else {
				break;
			}
		}
	}
	
	/// <summary>
	/// Moves the current page from its centred rest position to 800 px off in the drag direction,
	/// and brings the neighbour (paginaActual - direccion) 800 px the same way from where it is
	/// parked, which centres it. Update applies the page change after the 0.5 s.
	/// </summary>
	public virtual void TerminarMovimiento() {
		for (int i = 0; i < maxObjetosPagina; i++) {
			if ( paginas[paginaActual, i] != null ) {
				// For example, dragging left on page 0 sends page 0 to centre minus 800 and pulls
				// page 1 from centre plus 800 to centre.
				paginas[paginaActual, i].positionTo(0.5f, (Vector3)(posicionesObjetosIniciales[paginaActual, i] + direccion * new Vector2(sizeScreenX, 0)), Easing.Linear.easeIn);
			}
			else {
				break;
			}
		}
		for (int i = 0; i < maxObjetosPagina; i++) {
			if ( paginas[paginaActual - direccion, i] != null ) {
				paginas[paginaActual - direccion, i].positionTo(0.5f, paginas[paginaActual - direccion, i].position + (Vector3)(direccion * new Vector2(sizeScreenX, 0)), Easing.Linear.easeIn);
			}
			else {
				break;
			}
		}
		tiempoAnimacion = Time.time;
	}
	
	public virtual void RevertirMovimiento() {
		// At an edge, or with no net movement, there is nothing to undo, so the flags are cleared
		// immediately and Update's 0.5 s wait is skipped.
		if ( EnLimites() || acumuladoMovimiento.x == 0 ) {
			moviendo = false;
			revertir = false;
		}
		else {
			for (int i = 0; i < maxObjetosPagina; i++) {
				if ( paginas[paginaActual, i] != null ) {
					// Animates back to the stored centred position, not to where the drag started.
					paginas[paginaActual, i].positionTo(0.5f, (Vector3)posicionesObjetosIniciales[paginaActual, i], Easing.Linear.easeIn);
				}
				else {
					return;
				}
			}
			tiempoAnimacion = Time.time;
		}
	}
	
	/// <summary>
	/// Set and cleared from outside this class; while true, Update neither starts drags nor commits
	/// swipes.
	/// </summary>
	public virtual void OnTouch() {
		guiPulsado = true;
	}
	
	public virtual void OnTouchExit() {
		guiPulsado = false;
	}
	
	public virtual bool EnLimites() {
		// && binds tighter than ||: the check is true on the last page dragging left (-1) or on
		// the first page dragging right (+1).
		return paginaActual + 1 == maxPaginas && direccion == -1 || paginaActual == 0 && direccion == 1;
	}
	
	public virtual void DestruirNumerosBotones() {
		for (int i = 0; i < maxBotonesPagina; i++) {
			botonesNumeros[i].destroy();
		}
	}
	
	/// <summary>
	/// The "pts" labels are only hidden, not destroyed, because ConstruirScoreBoton reuses them and
	/// only creates a label when its slot is null.
	/// </summary>
	public virtual void DestruirScoreBoton() {
		for (int i = 0; i < (maxBotonesPagina * 3); i++) {
			botonesNumerosScore[i].destroy();
		}
		for (int i = 0; i < maxBotonesPagina; i++) {
			botonesNumerosScorePoints[i].hidden = true;
		}
	}
	
	/// <summary>
	/// Fills one level slot's three digit sprites right to left from the score string's last digit,
	/// padding with "0p.png" once digits run out. Each digit is 12 px further left than the
	/// previous one, starting 38 px right of the level button.
	/// </summary>
	public virtual void ConstruirScoreBoton(int nivel, int nivelInterno) {
		// nivel is 1-based, so scores[nivel - 1]. A character that is not a digit makes
		// Int32.Parse throw, and an empty string gives three zeros.
		int[] numeros = FormatStringToNumbers(xmlStarter.scores[(nivel - 1)]);
		int offset = numeros.Length;
		int separador = 38;
		for (int i = 0; i < 3; i++) {
			// The label is handled on the last pass, 54 px right of the button; it is created once
			// per slot and only un-hidden afterwards.
			if ( i == 2 ) {
				if ( botonesNumerosScorePoints[(nivelInterno - 1)] == null ) {
					botonesNumerosScorePoints[(nivelInterno - 1)] = UIButton.create(atlasToolkit, "pts.png", "pts.png", 0, 0, -1);
					CambiarPosicionX(botonesNumerosScorePoints[(nivelInterno - 1)], botones[(nivelInterno - 1)].position.x + separador + 16);
					CambiarPosicionY(botonesNumerosScorePoints[(nivelInterno - 1)], botones[(nivelInterno - 1)].position.y - 98);
				}
				else {
					botonesNumerosScorePoints[(nivelInterno - 1)].hidden = false;
				}
			}
			if ( offset == 0 ) {
				// For example, score "45" in slot 1: i = 0 puts 5 at index 2 (x + 38), i = 1 puts
				// 4 at index 1 (x + 26), and i = 2 puts a padding zero at index 0 (x + 14). Only
				// the last three digits of a longer score are shown.
				botonesNumerosScore[(nivelInterno * 3 - (1 + i))] = UIButton.create(atlasToolkit, "0p.png", "0p.png", 0, 0, -1);
				CambiarPosicionX(botonesNumerosScore[(nivelInterno * 3 - (1 + i))], botones[(nivelInterno - 1)].position.x - i * 12 + separador);
				CambiarPosicionY(botonesNumerosScore[(nivelInterno * 3 - (1 + i))], botones[(nivelInterno - 1)].position.y - 98);
			}
			else {
				botonesNumerosScore[(nivelInterno * 3 - (1 + i))] = UIButton.create(atlasToolkit, numeros[(offset - 1)] + "p.png", numeros[(offset - 1)] + "p.png", 0, 0, -1);
				CambiarPosicionX(botonesNumerosScore[(nivelInterno * 3 - (1 + i))], botones[(nivelInterno - 1)].position.x - i * 12 + separador);
				CambiarPosicionY(botonesNumerosScore[(nivelInterno * 3 - (1 + i))], botones[(nivelInterno - 1)].position.y - 98);
				offset--;
			}
		}
	}
	
	public virtual void ConstruirPuntosPaginas() {
		// Integer division: 4 pages give 60 and 2 pages give 30. Dots are 35 px apart from width/2
		// - offset; with 4 pages on an 800 px wide screen they start at x = 340, 375, 410 and 445.
		int offset = maxPaginas / 2 * 30;
		int paso = 0;
		// paginas is still null on the first show, so there are no old dots to destroy.
		if ( paginas == null ) {
			paginado = new UISprite[maxPaginas];
		}
		else {
			for (int j = 0; j < maxPaginas; j++) {
				// The old array can be shorter than the new page count, so destruction stops at
				// its length.
				if ( paginado.Length == j ) {
					break;
				}
				paginado[j].destroy();
			}
			paginado = new UISprite[maxPaginas];
		}
		for (int i = 0; i < maxPaginas; i++) {
			if ( i == paginaActual ) {
				paginado[i] = atlasToolkit.addSprite("pagina_seleccionada.png", 0, 0, 20);
			}
			else {
				paginado[i] = atlasToolkit.addSprite("pagina.png", 0, 0, 20);
			}
			paginado[i].pixelsFromBottomLeft(10, Screen.width / 2 - offset + paso);
			paso = paso + 35;
		}
	}
	
	public virtual void OnBotonLoadLevel(UIButton sender) {
		if ( !(((bool)innAppPurchases[paginaActual])) ) {
			return;
		}
		// sender.value is the 1-based slot set in MostrarBotones. The global level must be
		// unlocked in niveles, and cargandoLevel stays set so later taps are ignored while the
		// scene loads.
		if ( !cargandoLevel && xmlStarter.niveles[(sender.value - 1 + paginaActual * maxBotonesPagina)] ) {
			cargandoLevel = true;
			// A full-screen sprite and a language-specific loading sprite fade in over everything
			// while the menu fades out.
			UISprite negro = menuPrincipal.atlasToolkit.addSprite("pixel_creditos.png", 0, 0, 20);
			negro.setSize(Screen.width, Screen.height);
			negro.alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			UISprite boton = menuPrincipal.atlasToolkit.addSprite(idioma + "_loading.png", 0, 0, 20);
			boton.positionCenter();
			boton.alphaFromTo(0.15f, 0, 1, Easing.Linear.easeIn);
			paginas[paginaActual, 0].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			botonVolverMenuPrincipal.alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			OcultarBotones();
			for (int i = 0; i < maxPaginas; i++) {
				paginado[i].alphaFromTo(0.15f, 1, 0, Easing.Linear.easeIn);
			}
			// Scene index is slot + page * 7 + 1; for example, page 2, slot 3 gives 3 + 14 + 1 =
			// 18.
			StartCoroutine_Auto(CargarNivel(sender.value + paginaActual * maxBotonesPagina + margenInicioLevelsInterno));
		}
	}
	
	public virtual System.Collections.IEnumerator CargarNivel(int level) {
		// globalData[1] = 2 records a level start, as opposed to 1 for returning to the main menu,
		// alongside the page to come back to.
		InputManager.globalData[0] = paginaActual;
		InputManager.globalData[1] = 2;
		yield return (new WaitForSeconds(0.15f));
		Application.LoadLevel(level);
	}
	
	/// <summary>
	/// Splits a string into its decimal digits, one int per character.
	/// </summary>
	public virtual int[] FormatStringToNumbers(System.String str) {
		int[] numeros = new int[str.Length];
		for (int i = 0; i < str.Length; i++) {
			numeros[i] = System.Int32.Parse(str.Substring(i, 1));
		}
		return numeros;
	}
	
	public virtual void ComprobarMundosActivos() {
		// When compras[0] is false, every page from 1 to maxPaginas - 1 is locked and only two
		// pages exist: the first island and the purchase page. This must run before the page
		// arrays are sized.
		if ( !(((bool)menuPrincipal.xmlStarter.compras[0])) ) {
			{
				for (int i = 1; i < maxPaginas; i++) {
					innAppPurchases[i] = false;
				}
			}
			maxPaginas = 2;
		}
		else {
			maxPaginas = maxPaginasConstante;
		}
	}
	
	public virtual void OnBotonPurchaseFull() {
		// The purchase button is visible only while a locked page is shown, so taps on the page
		// picture elsewhere are ignored.
		if ( bloqueo || botonComprarFullVersion.hidden ) {
			return;
		}
		bloqueo = true;
		InputManager.globalData[1] = 1;
		InputManager.globalData[0] = paginaActual;
		// Requests product "1" through IABAndroid; the outcome is not handled here.
		IABAndroid.purchaseProduct("1");
		StartCoroutine_Auto(OnBotonPurchaseFullDelay());
	}
	
	/// <summary>
	/// Keeps bloqueo set while DelayPurchase hides everything after 0.15 s. It waits 0.2 s so that
	/// hiding has finished, then destroys all pages so the next show rebuilds with fresh unlock
	/// flags, and returns to the main menu.
	/// </summary>
	public virtual System.Collections.IEnumerator OnBotonPurchaseFullDelay() {
		moviendo = false;
		revertir = false;
		terminar = false;
		bloqueo = true;
		StartCoroutine_Auto(DelayPurchase());
		yield return (new WaitForSeconds(0.2f));
		paginaActual = 0;
		EliminarTodo();
		bloqueo = false;
		menuPrincipal.enabled = false;
		menuPrincipal.MostrarMenuPrincipal();
		enabled = false;
	}
	
	/// <summary>
	/// Does nothing before the first build. Otherwise it resets to page 0 and tears the pages down,
	/// so the next MostrarMenuSeleccion starts from the first-build branch.
	/// </summary>
	public virtual void OnBotonPurchaseFullMenuPrincipal() {
		if ( paginas == null ) {
			return;
		}
		moviendo = false;
		revertir = false;
		terminar = false;
		bloqueo = true;
		paginaActual = 0;
		EliminarTodo();
		bloqueo = false;
	}
	
	public virtual void OnListado(System.String signedData, System.String signature) {
		Debug.Log("purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature);
	}
	
	/// <summary>
	/// Destroys the dots, pages, numbers and score digits, and nulls paginas, which is the signal
	/// MostrarMenuSeleccion and ConstruirPuntosPaginas use to rebuild from scratch.
	/// </summary>
	public virtual void EliminarTodo() {
		for (int j = 0; j < maxPaginas; j++) {
			paginado[j].destroy();
		}
		for (int i = 0; i < maxPaginas; i++) {
			((UIButton)paginas[i, 0]).destroy();
		}
		paginas = null;
		DestruirScoreBoton();
		DestruirNumerosBotones();
	}
	
	/// <summary>
	/// position is a property returning a Vector3 struct, so one component can only be changed by
	/// copying, editing and assigning the whole vector back; the Y and Z helpers below work the
	/// same way.
	/// </summary>
	void CambiarPosicionX(UIObject objeto, float x) {
		Vector3 posicion = objeto.position;
		posicion.x = x;
		objeto.position = posicion;
	}
	
	void CambiarPosicionY(UIObject objeto, float y) {
		Vector3 posicion = objeto.position;
		posicion.y = y;
		objeto.position = posicion;
	}
	
	void CambiarPosicionZ(UIObject objeto, float z) {
		Vector3 posicion = objeto.position;
		posicion.z = z;
		objeto.position = posicion;
	}
	
}
