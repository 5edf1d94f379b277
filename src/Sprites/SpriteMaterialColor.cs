/*
 * Fades the material colour from its starting value to colorFinal and back, again and again, with
 * one second per leg. retardoInicial delays the first leg; while the Lerp factor is negative it
 * clamps to 0.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class SpriteMaterialColor : MonoBehaviour
{
	private bool trans;
	private float tiempoInicioAlpha;
	private Color color;
	private Color colorInicial;
	public Color colorFinal;
	public float retardoInicial;
	public SpriteMaterialColor ()
	{
		colorFinal = Color.white;
	}
	// Use this for initialization
	public virtual void  Start ()
	{
		tiempoInicioAlpha = Time.time + retardoInicial;
		// Saved once, as the colour the fade leaves from and returns to.
		colorInicial = renderer.material.GetColor("_Color");
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (!trans) {
			color = Color.Lerp(colorInicial, colorFinal, Time.time - tiempoInicioAlpha);
			// Lerp clamps its factor at 1, so one second into a leg the colour equals the target
			// and the direction flips.
			if (color == colorFinal) {
				trans = true;
				tiempoInicioAlpha = Time.time;
			}
			renderer.material.SetColor("_Color", color);
		} else {
		color = Color.Lerp(colorFinal, colorInicial, Time.time - tiempoInicioAlpha);
			if (color == colorInicial) {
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
