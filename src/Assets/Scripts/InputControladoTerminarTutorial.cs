/*
 * Sets inputControlado.terminar when this GUI texture is clicked, but only once terminarInterno is
 * already true.
 */
using UnityEngine;

[System.Serializable]
public class InputControladoTerminarTutorial : MonoBehaviour
{
	public InputControlado inputControlado;
	public void Update () {
		if(inputControlado.terminarInterno){
		if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition)){
		inputControlado.terminar=true;
		}
		}		
	}
}
