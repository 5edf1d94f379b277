/*
 * Component whose Start, Update and Main methods all have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class GuiManager : MonoBehaviour {

	// Use this for initialization
	
	public virtual void Start () {
	
	}
	
	public virtual void Update () {
	
	}
	
	public virtual void Main(){
	}
}
