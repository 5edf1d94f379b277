/*
 * Shows an intro overlay and keeps the timer stopped and input marked as controlled until 2.5
 * seconds pass or a press registers. It then fades this texture and its child from opaque to clear
 * over one second and destroys itself, which releases input, restarts the timer and shows the
 * invisible pause menu.
 */
using UnityEngine;

[System.Serializable]
public class PresentacionTutorial : MonoBehaviour
{
	public InputManager input;
	private float timeInicial;
	public GameObject menuPausarInvisible;
	public Tiempo timer;
	public GUITexture guiTextureHijo;
	private float tiempoInicioAlpha;
	private bool transparente=false;	
	public void Start () {
		timeInicial=Time.time;
		input.controlado=true;
		timer.parar=true;
	}
	
public void Update () {
		
	if (transparente){
		float alphaIphone;
		alphaIphone=Mathf.Lerp(1F,0,Time.time-tiempoInicioAlpha);
		Color colorIphone = guiTexture.color;
		colorIphone.a=alphaIphone;
        guiTexture.color=colorIphone;	
        
        float alphaIpad;
		alphaIpad=Mathf.Lerp(1F,0,Time.time-tiempoInicioAlpha);
		Color colorIpad = guiTextureHijo.color;
		colorIpad.a=alphaIpad;
        guiTextureHijo.color=colorIpad;	        
        
        
        // Lerp clamps its factor, so alpha becomes exactly 0 one second after the fade starts.
        if (guiTexture.color.a==0) Destruir();		
								
	} else {
	if (Time.time-timeInicial>2.5f || input.privatePulsado){
	transparente=true;
	tiempoInicioAlpha=Time.time;
	} else input.controlado=true;
	timer.parar=true;
	}
}	
public void Destruir()
{
input.controlado=false;
menuPausarInvisible.active=true;
timer.parar=false;
Destroy(gameObject);
}


}
