/*
 * Level-select button: each frame it checks the InputManager for a touch that began on this
 * object's GUITexture, and if that level's flag in scriptSeleccionEscenario.niveles is true, it
 * shows the loading object and loads scene nivelEscenaInterno.
 */
using UnityEngine;

[System.Serializable]
public class GUI_SiguienteNivel : MonoBehaviour {

	public int nivelEscenaInterno;
	public int nivel;
	public Texture cursorImage;
	private bool cursorImagenBool;
	
	private bool semaforo;
	
	
	public SeleccionEscenario scriptSeleccionEscenario;
	
	public GameObject loading;
	
	public InputManager input;
		
		public void Start () {
			// Replaces any inspector value with the InputManager on the selection script's
			// GameObject.
			input = (InputManager)scriptSeleccionEscenario.GetComponent(typeof(InputManager));
		}
		
		public void Update () {
		
		// Level 1 needs numeroTouch above 1, other levels above 0; nivel is 1-based and must be at
		// least 1, since niveles[nivel-1] is its unlock flag.
		if(input.numeroTouch > 1 && nivel == 1){
		if(input.inputPhase ==  InputPhase.Began
					&& guiTexture.HitTest(input.posicionInicialTouch) 
					&& scriptSeleccionEscenario.niveles[nivel-1]){
			loading.active = true;
			Vector3 posicionLoading = loading.transform.position;
			// The first level pushes the loading object to z 5, the other branch to z 4.
			posicionLoading.z = 5;
			loading.transform.position = posicionLoading;
			Application.LoadLevel(nivelEscenaInterno);
			
					
		}
		
		}
		else if(input.numeroTouch > 0 && nivel != 1){
			if(input.inputPhase ==  InputPhase.Began
					&& guiTexture.HitTest(input.posicionInicialTouch) 
					&& scriptSeleccionEscenario.niveles[nivel-1]){
			loading.active = true;
			Vector3 posicionLoading = loading.transform.position;
			posicionLoading.z = 4;
			loading.transform.position = posicionLoading;
			Application.LoadLevel(nivelEscenaInterno);
			
					
		}
		}
	}
	
	/// <summary>
	/// Hides the loading object and puts it back at z 4.
	/// </summary>
	public void QuitarLoading () {
		loading.active = false;
		Vector3 posicionLoading = loading.transform.position;
		posicionLoading.z = 4;
		loading.transform.position = posicionLoading;
	}
	
	/// <summary>
	/// Performs the same load as a touch, with no input or unlock check.
	/// </summary>
	public void Lanzarte () {
		loading.active = true;
		Vector3 posicionLoading = loading.transform.position;
		posicionLoading.z = 5;
		loading.transform.position = posicionLoading;
		Application.LoadLevel(nivelEscenaInterno);
	}
	
	public void Main() {
	}
}
