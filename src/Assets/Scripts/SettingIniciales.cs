/*
 * Caps the frame rate at 60 and requests a 960x640 fullscreen resolution in Awake and again on
 * every Update. Start mutes the main camera's audio when the first setting is "0" and sets
 * orthographic size 17 on 1024x768 screens.
 */
using UnityEngine;

[System.Serializable]
public class SettingIniciales : MonoBehaviour
{
	public XMLStarterMenuPrincipal xmlStarter;
		public float tiempo;
		public int plataforma;
		
	public void Awake () {
		Application.targetFrameRate=60;
	Screen.SetResolution(960,640,true);;
	
	}	
	

	public void Start () {
		Application.targetFrameRate=60;
		
	if (xmlStarter.settings[0]=="0")Camera.main.audio.volume=0;
if (Screen.width==1024 && Screen.height==768)
	Camera.main.camera.orthographicSize=17;else
	if (plataforma==2)Screen.SetResolution(960,640,true);	
		
	}	
	public void Update () {
		Screen.SetResolution(960,640,true);
	}
	
	/// <summary>
	/// Maps the runtime platform to plataforma: 1 for iPhone, 2 for Android, 0 otherwise.
	/// </summary>
	public void Plataforma()
	{		
		if (Application.platform == RuntimePlatform.IPhonePlayer)    plataforma=1;
		else if (Application.platform == RuntimePlatform.Android)     plataforma=2;
		else  plataforma=0;	
	}
	
}
