using UnityEngine;

public class JaulaLiberada : MonoBehaviour {

	public ConfigEscenario configEscenario;
	public Texture2D texturaLiberada;
	
	// Update is called once per frame
	void Update () {
		if(configEscenario.nivelPasado)
		{
			renderer.material.mainTexture = texturaLiberada;
			Destroy(this);
		}
	}
}
