/*
 * Deactivates its own GameObject on Start; neither public field is read here.
 */
using UnityEngine;

[System.Serializable]
public class GUI_CantidadesFiguras : MonoBehaviour {
	
	public ConfigEscenario scriptConfigEscenario;
	public int tipoPieza;
	
	
	
	virtual public void Start () { 
		this.gameObject.active = false;
	}
	
	public void Main() {
	}
}
