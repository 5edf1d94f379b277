/*
 * Sets this object's GUIText material color to black on every OnGUI call.
 */
using UnityEngine;

[System.Serializable]
public class GUI_TextBocadillo : MonoBehaviour {
	
	virtual public void OnGUI () {
		guiText.material.color = Color.black;
	}
	
	public void Main() {
	}
}
