/*
 * Animates the character by choosing a texture array from the main character script's animacion
 * state. The frame index is the time since tiempoInicial times framesPorSegundo, wrapped by the
 * array length. If the state matches none of the five names, the texture stays as it is. For
 * "muerto" with unCiclo set, it disables itself on the last frame. RestaurarFramesSegundo brings
 * back the rate saved in Start.
 */
using UnityEngine;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class SpritePersonaje : MonoBehaviour
{
	// Creamos un array publico que acepta las texturas a usar
	public Texture2D[] framesParado;
	public Texture2D[] framesAndando;
	public Texture2D[] framesSaltando;
	public Texture2D[] framesCayendo;
	public Texture2D[] framesMuerto;
	/// <summary>
	/// Copied from framesPorSegundo in Start, so the rate can be changed and then restored.
	/// </summary>
	private float framesInicialPorSegundo;
	public float framesPorSegundo;
	public PersonajePrincipal scriptPersonajePrincipal;
	public bool unCiclo;
	public float tiempoInicial;
	public SpritePersonaje ()
	{
		framesPorSegundo = 10f;
	}
	// Use this for initialization
	public virtual void  Start ()
	{
		framesInicialPorSegundo = framesPorSegundo;
		// Frame counting starts here; setting this to Time.time restarts the animation at frame 0.
		tiempoInicial = Time.time;
	}
	
	// Update is called once per frame
	public virtual void  Update ()
	{
		// At 10 frames per second, 0.35 s in gives index 3. Each branch then wraps it, and an
		// empty array there makes the modulo throw.
		int index = (int)((Time.time - tiempoInicial) * framesPorSegundo);
		if(scriptPersonajePrincipal.animacion == "parado")
		{
			index = index % framesParado.Length;
			renderer.material.mainTexture = framesParado[index];
		} else if(scriptPersonajePrincipal.animacion == "andando")
		{
			index = index % framesAndando.Length;
			renderer.material.mainTexture = framesAndando[index];
		} else if(scriptPersonajePrincipal.animacion == "saltando")
		{
			index = index % framesSaltando.Length;
			renderer.material.mainTexture = framesSaltando[index];
		} else if(scriptPersonajePrincipal.animacion == "cayendo")
		{
			index = index % framesCayendo.Length;
			renderer.material.mainTexture = framesCayendo[index];
		} else if(scriptPersonajePrincipal.animacion == "muerto")
		{
			index = index % framesMuerto.Length;
			renderer.material.mainTexture = framesMuerto[index];
			// Leaves the last death frame showing instead of looping it.
			if (unCiclo) {
				if (index == framesMuerto.Length-1)
					enabled = false;
			}
		}
	}
	
	public virtual void  RestaurarFramesSegundo ()
	{
		framesPorSegundo = framesInicialPorSegundo;
	}
	
	public virtual void  Main ()
	{
	}
}
