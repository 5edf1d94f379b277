/*
 * Play button: when the InputManager reports an ended touch whose starting position hits this
 * object's GUITexture, it activates the loading object and loads scene nivel.
 */
using UnityEngine;

[System.Serializable]
public class GUI_BotonJugar : MonoBehaviour {

	/// <summary>
	/// Build index of the scene loaded on press.
	/// </summary>
	public int nivel = 3;
	
		public GUITexture texturaObjeto;
		public Texture texturaOver;
		public Texture texturaOut;
		
		public Texture cursorImage;
		public bool cursorImagenBool;
		
		public GameObject loading;
		
		public InputManager input;
		
				virtual public void Update () {
					if(input.inputPhase ==  InputPhase.Ended
						&& guiTexture.HitTest(input.posicionInicialTouch)){
					loading.active = true;
					Application.LoadLevel(nivel);
					}
		}
					
		public void Main() {
		}
  }
