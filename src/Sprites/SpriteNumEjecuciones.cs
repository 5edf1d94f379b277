/*
 * Cycles frames through the renderer by elapsed time, counts full loops, and disables itself after
 * numMaxEjecuciones loops.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class SpriteNumEjecuciones : MonoBehaviour
{
	// Creamos un array publico que acepta las texturas a usar
	public Texture2D[] frames;
	public float framesPorSegundo;
	public int numMaxEjecuciones;
	private bool fin;
	public int ejecuciones;
	public SpriteNumEjecuciones ()
	{
		framesPorSegundo = 10f;
		numMaxEjecuciones = 1;
	}
	// Update is called once per frame
	public virtual void  Update ()
	{
		if (!fin) {
			int index = (int)(Time.time * framesPorSegundo);
			// True only on the first Update after the time-based frame number changes, so a frame
			// held across several updates counts once; at 10 fps, times 0.93 and 0.95 both give 9.
			bool fotogramaNuevo = index != (int)((Time.time - Time.deltaTime) * framesPorSegundo);
			// The modulo needs at least one texture in frames.
			index = index % frames.Length;
			renderer.material.mainTexture = frames[index];
			// With the default of one run, ejecuciones is still 0 when the last frame first
			// appears, so fin is set, and the next Update disables the component.
			if (index == frames.Length - 1 && fotogramaNuevo && numMaxEjecuciones - 1 == ejecuciones)
				fin = true;
			else if (index == frames.Length - 1 && fotogramaNuevo)
				ejecuciones++;
		} else {
			enabled = false;
		}
	}
	
	public virtual void  Main ()
	{
	}
}
