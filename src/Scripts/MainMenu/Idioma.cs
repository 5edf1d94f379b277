/*
 * Once at start, chooses the texture shown by this object's GUITexture from imagenes, based on the
 * device's system language.
 */
using UnityEngine;

[System.Serializable]
public class Idioma : MonoBehaviour {
	public Texture[] imagenes;
	int index;
	
	// Use this for initialization
	public virtual void Start() {
		
		index = 0;
		
		// Ten languages map to indices 0 to 9, and English or any unlisted language uses 0; for
		// example Spanish gives 1.
		if(Application.systemLanguage == SystemLanguage.English)
			index = 0;
		else if(Application.systemLanguage == SystemLanguage.Spanish)
			index = 1;	
		else if(Application.systemLanguage == SystemLanguage.French)
			index = 2;	
		else if(Application.systemLanguage == SystemLanguage.German)
			index = 3;	
		else if(Application.systemLanguage == SystemLanguage.Portuguese)
			index = 4;	
		else if(Application.systemLanguage == SystemLanguage.Russian)
			index = 5;
		else if(Application.systemLanguage == SystemLanguage.Chinese)
			index = 6;
		else if(Application.systemLanguage == SystemLanguage.Korean)
			index = 7;
		else if(Application.systemLanguage == SystemLanguage.Italian)
			index = 8;
		else if(Application.systemLanguage == SystemLanguage.Japanese)
			index = 9;
		
		
		// Falls back to 0 when the array is too short; e.g. German (3) with three images shows
		// imagenes[0]. imagenes needs at least one texture.
		if(imagenes.Length <= index)
			index = 0;
		
		gameObject.guiTexture.texture = imagenes[index];
		
		
	}
	
	public virtual void Main(){
	}
}
