using UnityEngine;
public class Tutorial_Botones : MonoBehaviour {
    public Tutorial scriptTutorial;
    public int tipo = 0;
    // 0 - do
    // 1 - skip
    // 2 - cancel
    public InputManager input;
    // Use this for initialization
    public void  Start () {
    	input = scriptTutorial.scriptCrearPiezas.gameObject.GetComponent(typeof (InputManager)) as InputManager;
    }
    // Update is called once per frame
    public void  Update () {
	    if (input.pulsado && input.inputPhase == InputPhase.Began && this.guiTexture.HitTest(input.posicionInicialTouch)) {
		    //segun el tipo del boton
		    if (tipo == 0) {
		    	scriptTutorial.skip = false;
		    	scriptTutorial.lanzar = true;
		    } else if (tipo == 1) {
		    	scriptTutorial.skip = true;
		    	scriptTutorial.lanzar = true;
		    } else if (tipo == 2) {
		    	//saltar tutorial
		    	scriptTutorial.ReiniciarBotones();
		    	scriptTutorial.skip = true;
		    }
	    }
    }
}
