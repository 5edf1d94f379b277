/*
 * Polls each frame until the scene config reports the level passed. It then enables the sprite
 * script, swaps the cage texture, lowers the cage by 0.4 and disables itself, so this happens
 * once.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class ZonaFinal7 : MonoBehaviour
{
	public ConfigEscenario scriptConfigEscenario;
	public SpriteNumEjecuciones scriptSprite;
	public Renderer jaula;
	public Texture2D jaulaLibre;
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (scriptConfigEscenario.nivelPasado)
		{
			scriptSprite.enabled = true;
			jaula.material.mainTexture = jaulaLibre;
			Vector3 posicionJaula = jaula.gameObject.transform.position;
			posicionJaula.y = jaula.gameObject.transform.position.y - 0.4f;
			jaula.gameObject.transform.position = posicionJaula;
			// Stops Update from running again; without this the cage would sink 0.4 every frame.
			enabled = false;
		}
	}
	
	public virtual void  Main ()
	{
	}
}
