/*
 * Intro button: a touch that begins on this GUITexture for an unlocked level shows the loading
 * object and sets cargar, after which the Cargar coroutine replaces the main camera's music with
 * audioClip, shows intro with the comicInicio texture and destroys this component.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GUI_SiguienteNivel1 : MonoBehaviour {

	public int nivelEscenaInterno;
	public int nivel;
	public Texture cursorImage;
	private bool cursorImagenBool;
	
	private bool semaforo;
	
	
	public SeleccionEscenario scriptSeleccionEscenario;
	
	public GameObject loading;
	
	public GameObject intro;
	
	public InputManager input;
	
	public AudioClip audioClip;
		
	public bool cargar = false;
	
		public void Start () {
			input = (InputManager)scriptSeleccionEscenario.GetComponent(typeof(InputManager));
		}
		
		public void Update () {
		
		if(input.inputPhase ==  InputPhase.Began
					&& guiTexture.HitTest(input.posicionInicialTouch) 
					&& scriptSeleccionEscenario.niveles[nivel-1]){
			loading.active = true;
			Vector3 posicionLoading = loading.transform.position;
			posicionLoading.z = 5;
			loading.transform.position = posicionLoading;
			cargar = true;
		}
		
		// While cargar stays true, a new coroutine starts every frame until the component is
		// destroyed.
		if(cargar)
		StartCoroutine( Cargar());
	}
	
	private IEnumerator Cargar () {
		
		yield return new WaitForSeconds(0.1f);
		Camera.main.audio.Pause();
		
		Camera.main.audio.clip = audioClip;
		Camera.main.audio.loop = false;
		Camera.main.audio.Play();
		
		intro.active = true;
		intro.guiTexture.texture = (Texture) Resources.Load("comicInicio");	
		// Destroys only this component, which also ends its Update calls and coroutines.
		Object.Destroy(this);
	}	
	
	public void Main() {
	}
}
