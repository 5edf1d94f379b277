using UnityEngine;
[System.Serializable]
public class BotonSalir : MonoBehaviour {
	
	public InputManager input;
	
	// Update is called once per frame
	void Update () 
	{
		if(input.numeroTouch > 0 && input.inputPhase == InputPhase.Began && guiTexture.HitTest(input.posicionInicialTouch))
			Application.Quit();
	}
}
