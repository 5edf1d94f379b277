/*
 * When a touch numbered 2 or higher ends, shows the cursor and the loading object, then loads
 * scene nivel.
 */
using UnityEngine;

[System.Serializable]
public class SalirPulsandoEscape : MonoBehaviour
{
	public int nivel=-1;
	public GameObject loading;
	public InputManager input;
	public void Update()
	{
	
		if (input.numeroTouch>=2 && input.inputPhase==InputPhase.Ended){
	Screen.showCursor=true;
	loading.active=true;
	Application.LoadLevel(nivel);
	}
	}
	}
