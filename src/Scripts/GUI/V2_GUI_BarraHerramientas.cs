/*
 * At start, finds the scenario configuration and deactivates each toolbar entry whose piece count
 * there is zero. Entries 0 to 5 of objetosHerramientas are tied by position to the six counts
 * checked below, so the array needs at least six entries in that order.
 */
using UnityEngine;

[System.Serializable]
public class V2_GUI_BarraHerramientas : MonoBehaviour {
	public ConfigEscenario configEscenario;
	public GameObject[] objetosHerramientas;
	
	// Use this for initialization
	public virtual void Start(){
		
		// Needs an object named _ConfigEscenario carrying a ConfigEscenario; without it Find
		// yields null and the checks below throw.
		configEscenario = (ConfigEscenario)GameObject.Find("_ConfigEscenario").GetComponent(typeof(ConfigEscenario));
		
		if(configEscenario.numPiezasHorizontales == 0)
			objetosHerramientas[0].active = false;
		if(configEscenario.numPiezasVerticales == 0)
			objetosHerramientas[1].active = false;
		if(configEscenario.numPiezasMaderaHorizontales == 0)
			objetosHerramientas[2].active = false;
		if(configEscenario.numPiezasMuelle == 0)
			objetosHerramientas[3].active = false;
		if(configEscenario.numPiezasIman == 0)
			objetosHerramientas[4].active = false;
		if(configEscenario.numPiezasIndefinido == 0)
			objetosHerramientas[5].active = false;
		
	}
	
	public virtual void Main () {
	
	}
}
