/*
 * Shows the main menu's play button in the phone's language or, on a return from a level, goes
 * straight to the level selection at the page that was open. Awake picks the sprite prefix from
 * the system language, and Start chooses between the two paths from InputManager.globalData.
 * Releasing the play button hides it and hands over to MenuSeleccion, which this class enables and
 * whose display coroutine it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MenuPrincipal : MonoBehaviour
{
	public UIToolkit atlasToolkit;
	public XMLStarterMenuPrincipal xmlStarter;
	public MenuSeleccion menuSeleccion;
	public string idiomaPrefijo = "en";
	public UIButton botonJugar;
	
	//En Awake: MenuSeleccion lee idiomaPrefijo en su Start
	public void Awake () {
		switch (Application.systemLanguage) {
			case SystemLanguage.Spanish: idiomaPrefijo = "es"; break;
			case SystemLanguage.French: idiomaPrefijo = "fr"; break;
			case SystemLanguage.German: idiomaPrefijo = "de"; break;
			case SystemLanguage.Portuguese: idiomaPrefijo = "pt"; break;
			case SystemLanguage.Russian: idiomaPrefijo = "ru"; break;
			case SystemLanguage.Chinese: idiomaPrefijo = "ch"; break;
			case SystemLanguage.Korean: idiomaPrefijo = "ko"; break;
			case SystemLanguage.Italian: idiomaPrefijo = "it"; break;
			case SystemLanguage.Japanese: idiomaPrefijo = "jp"; break;
			default: idiomaPrefijo = "en"; break;
		}
	}
	
	public void Start () {
		// A value of 2 in globalData[1] marks a return from a level, and globalData[0] holds that
		// page (J02 sets 2 and 1).
		if (InputManager.globalData[1] == 2)
			StartCoroutine(VolverDeNivel());
		else
			MostrarMenuPrincipal();
	}
	
	//Se vuelve de un nivel: seleccion en la pagina en que se estaba
	IEnumerator VolverDeNivel () {
		yield return null;//que MenuSeleccion haya hecho su Start
		menuSeleccion.paginaActual = InputManager.globalData[0];
		AbrirMenuSeleccion();
	}
	
	public void MostrarMenuPrincipal () {
		// The button is created once and reused, so a later return to the main menu only unhides
		// it; calling create again would add a second sprite and a second handler.
		if (botonJugar == null) {
			botonJugar = UIButton.create(atlasToolkit, idiomaPrefijo + "_boton_jugar.png", idiomaPrefijo + "_boton_jugar.png", 0, 0, 0);
			botonJugar.positionCenter();
			botonJugar.onTouchUpInside += delegate(UIButton boton) {
				botonJugar.hidden = true;
				AbrirMenuSeleccion();
			};
		}
		botonJugar.hidden = false;
	}
	
	//MenuSeleccion se desactiva al volver al menu principal
	void AbrirMenuSeleccion () {
		menuSeleccion.enabled = true;
		// The coroutine runs on menuSeleccion, the component it belongs to.
		menuSeleccion.StartCoroutine(menuSeleccion.MostrarMenuSeleccion());
	}
}
