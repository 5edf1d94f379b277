/*
 * When tipoEmpezar is set and this GUI texture is clicked, shows the skip button, hides the
 * tutorial skip button, flags the start and deactivates this object and its parent.
 */
using UnityEngine;

[System.Serializable]
public class InputControladoEmpezar : MonoBehaviour
{
	public bool tipoEmpezar=true;
	public InputControlado inputControlado;
	public void Update () {
		if(tipoEmpezar && Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)){
inputControlado.skip.active=true;
			inputControlado.tutorialBotonSkip.active=false;
			inputControlado.empieza=true;
			transform.parent.gameObject.active=false;
			transform.gameObject.active=false;
		}	
	}
}
