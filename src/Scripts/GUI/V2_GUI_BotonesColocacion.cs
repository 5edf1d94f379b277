/*
 * Component with no behaviour of its own: its one member, Main, is empty.
 */
using UnityEngine;

[System.Serializable]
public class V2_GUI_BotonesColocacion : MonoBehaviour {
	
	
	public virtual void Main () {
	
	}
}
