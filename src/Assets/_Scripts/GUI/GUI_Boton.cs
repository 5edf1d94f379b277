/*
 * Hover effect that shows texturaOver on texturaObjeto while the mouse is over the object and
 * texturaOut once it leaves.
 */
using UnityEngine;

[System.Serializable]
public class GUI_Boton : MonoBehaviour {

		public GUITexture texturaObjeto;
		public Texture texturaOver;
		public Texture texturaOut;
		
		virtual public void OnMouseEnter() {
			texturaObjeto.texture = texturaOver;
		}
		virtual public void OnMouseExit() {
			texturaObjeto.texture = texturaOut;
		}
	
	public void Main() {
	}
}
