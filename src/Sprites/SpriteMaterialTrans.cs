/*
 * Fades the material's alpha from 1 to 0 and back in one-second legs, keeping RGB white. The first
 * fade starts after retardoInicial.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class SpriteMaterialTrans : MonoBehaviour
{
	private bool trans;
	private float tiempoInicioAlpha;
	private Color color;
	public float retardoInicial;
	public SpriteMaterialTrans ()
	{
		// White sets RGB to 1; only alpha changes later.
		color = Color.white;
	}
	// Use this for initialization
	public virtual void  Start ()
	{
		tiempoInicioAlpha = Time.time + retardoInicial;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (!trans) {
			color.a = Mathf.Lerp(1, 0, Time.time - tiempoInicioAlpha);
			// Reads the alpha already on the material, set on the previous frame, so the switch to
			// fading in comes one frame after 0 is written.
			if (renderer.material.color.a == 0) {
				trans = true;
				tiempoInicioAlpha = Time.time;
			}
			renderer.material.SetColor("_Color", color);
		} else {
		color.a = Mathf.Lerp(0, 1, Time.time - tiempoInicioAlpha);
			if (color.a == 1) {
				trans = false;
				tiempoInicioAlpha = Time.time;
			}
			renderer.material.SetColor("_Color", color);
		}
	}
	
	public virtual void  Main ()
	{
	}
}
