/*
 * Component with no behaviour; its single method, Main, is empty.
 */
using UnityEngine;

[System.Serializable]
public class BarraHerramientas : MonoBehaviour {
	
	public virtual void Main(){
	}
}
