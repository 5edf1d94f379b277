/*
 * At start, stretches this object's GUITexture pixel inset to the current screen width and height,
 * leaving its x and y unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ResizeFullScreen : MonoBehaviour {
	
	// Use this for initialization
	public virtual void Start () {
		int heigth = Screen.height;
		int width = Screen.width;
		
		Rect inset = gameObject.guiTexture.pixelInset;
		inset.height = heigth;
		inset.width = width;
		gameObject.guiTexture.pixelInset = inset;
		
	}
	
	public virtual void Main(){
	}
}
