// Scene 1: the main menu and the level selection, drawn with UIToolkit (its sprites' sizes below, in pixels).
using UnityEngine;

public static partial class Escenas {
	static void Menu() {
		TamañosMenu();
		InputManager input = Objeto("_Juego", typeof(InputManager)).GetComponent<InputManager>();
		// The saved settings are read (Awake) before the camera's music looks at them.
		GameObject menu = Objeto("_Menu", typeof(XMLStarterMenuPrincipal), typeof(XMLStarterSeleccionNivel), typeof(SettingIniciales),
			typeof(MenuPrincipal), typeof(MenuSeleccion), typeof(IABAndroidEventListener));
		UIToolkit kit = Objeto("UIToolkit", typeof(UIToolkit)).GetComponent<UIToolkit>();
		Musica(Camara(), "cancionMenuIntro", "cancionMenu");

		MenuPrincipal principal = menu.GetComponent<MenuPrincipal>();
		MenuSeleccion seleccion = menu.GetComponent<MenuSeleccion>();
		principal.atlasToolkit = seleccion.atlasToolkit = kit;
		principal.xmlStarter = menu.GetComponent<XMLStarterMenuPrincipal>();
		principal.menuSeleccion = seleccion;
		menu.GetComponent<SettingIniciales>().xmlStarter = principal.xmlStarter;
		seleccion.xmlStarter = menu.GetComponent<XMLStarterSeleccionNivel>();
		seleccion.menuPrincipal = principal;
		seleccion.input = input;
		seleccion.comprasAndroidListener = menu.GetComponent<IABAndroidEventListener>();
	}

	// The islands reach above the screen, so the full version's buy button (placed from its island) lies above the level row.
	static void TamañosMenu() {
		foreach (string i in new[] { "en", "es", "fr", "de", "pt", "ru", "ch", "ko", "it", "jp" }) {
			UIToolkit.frameSizes[i + "_boton_jugar.png"] = new Vector2(256, 128);
			UIToolkit.frameSizes[i + "_boton_full_version.png"] = new Vector2(190, 50);
		}
		foreach (string i in new[] { "isla_pradera", "isla_desierto", "isla_nevada", "isla_volcan", "full_version_image" })
			UIToolkit.frameSizes[i + ".png"] = new Vector2(800, 560);
		foreach (string i in new[] { "pradera", "desierto", "nevado", "volcano" }) UIToolkit.frameSizes["nivel_" + i + ".png"] = new Vector2(100, 120);
		for (int i = 0; i <= 9; i++) {
			UIToolkit.frameSizes[i + ".png"] = new Vector2(48, 48);
			UIToolkit.frameSizes[i + "p.png"] = new Vector2(12, 20);
		}
		UIToolkit.frameSizes["candado.png"] = new Vector2(48, 48);
		UIToolkit.frameSizes["pts.png"] = new Vector2(36, 20);
		UIToolkit.frameSizes["boton_atras.png"] = new Vector2(80, 80);
		UIToolkit.frameSizes["boton_full_version.png"] = new Vector2(200, 80);
		UIToolkit.frameSizes["pagina.png"] = UIToolkit.frameSizes["pagina_seleccionada.png"] = new Vector2(20, 20);
	}
}
