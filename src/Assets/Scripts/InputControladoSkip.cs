/*
 * While the mouse is held over this GUI texture, starts inputControlado's Skip coroutine on every
 * such frame.
 */
using UnityEngine;
[System.Serializable]
public class InputControladoSkip : MonoBehaviour
{
	public InputControlado inputControlado;
		public void Update () {
	if(Input.GetMouseButton(0) && guiTexture.HitTest(Input.mousePosition))
		inputControlado.StartCoroutine(inputControlado.Skip());
	}
}
