/*
 * Slides a horizontal bar, three buttons and their count labels across the screen when the object
 * is clicked. A click is accepted only while fin is true. It flips the direction, starts the slide
 * and shows the buttons and labels. Each Update then moves every element by velocidadMovimiento
 * pixels until the bar's x passes minPixelIzquierda or maxPixelderecha. There the bar alone is
 * clamped and the slide stops.
 */
using UnityEngine;

[System.Serializable]
public class V2_GUI_RuedaHerramientas : MonoBehaviour {
	public GUITexture barraHorizontal;
	public GUITexture botonVigaHorizontal;
	public GUITexture botonVigaVertical;
	public GUITexture botonMadera;
	public GUIText textoNumVigaHorizontal;
	public GUIText textoNumVigaVertical;
	public GUIText textoNumMadera;
	
	/// <summary>
	/// When true, Update moves every element toward negative x; each accepted click flips it.
	/// </summary>
	public bool movimientoDer = false;
	public int minPixelIzquierda = 140;
	public int maxPixelderecha = 850;
	/// <summary>
	/// True while no slide is running; clicks are ignored until Update clamps the bar at a limit
	/// and sets this back.
	/// </summary>
	public bool fin = true;
	public int velocidadMovimiento = 30;

	public virtual void OnMouseDown(){
		if(fin == true){
			movimientoDer =!movimientoDer;
			fin = false;
		
		Debug.Log("Pinchadox");
		
		botonVigaHorizontal.gameObject.active = true;
		botonVigaVertical.gameObject.active = true;
		botonMadera.gameObject.active = true;
		textoNumVigaVertical.gameObject.active = true;
		textoNumVigaHorizontal.gameObject.active = true;	
		textoNumMadera.gameObject.active = true;
		}
	}
	
	public virtual void Update () {
		Rect inset;
		if(minPixelIzquierda > barraHorizontal.pixelInset.x){fin = true;inset = barraHorizontal.pixelInset;inset.x = minPixelIzquierda;barraHorizontal.pixelInset = inset;}
		// Passing the right limit also hides the buttons and labels; e.g. starting from x 140 at
		// speed 30, the bar reaches 860 and is set back to 850.
		if(maxPixelderecha < barraHorizontal.pixelInset.x)
		{
			fin = true; inset = barraHorizontal.pixelInset; inset.x = maxPixelderecha; barraHorizontal.pixelInset = inset;
			botonVigaHorizontal.gameObject.active = false;
			botonVigaVertical.gameObject.active = false;
			botonMadera.gameObject.active = false;
			textoNumVigaVertical.gameObject.active = false;
			textoNumVigaHorizontal.gameObject.active = false;	
			textoNumMadera.gameObject.active = false;
		}
		
	
	if(fin == false){
		if (movimientoDer == true)
		{
			MoverHorizontal(barraHorizontal, -velocidadMovimiento); 
			MoverHorizontal(botonVigaHorizontal, -velocidadMovimiento);
			MoverHorizontal(botonVigaVertical, -velocidadMovimiento);
			MoverHorizontal(botonMadera, -velocidadMovimiento);
			
			MoverHorizontal(textoNumVigaVertical, -velocidadMovimiento);
			MoverHorizontal(textoNumVigaHorizontal, -velocidadMovimiento);
			MoverHorizontal(textoNumMadera, -velocidadMovimiento);
		}
		else
		{
			MoverHorizontal(barraHorizontal, velocidadMovimiento); 
			MoverHorizontal(botonVigaHorizontal, velocidadMovimiento);
			MoverHorizontal(botonVigaVertical, velocidadMovimiento);
			MoverHorizontal(botonMadera, velocidadMovimiento);
			
			MoverHorizontal(textoNumVigaVertical, velocidadMovimiento);
			MoverHorizontal(textoNumVigaHorizontal, velocidadMovimiento);
			MoverHorizontal(textoNumMadera, velocidadMovimiento);
		}
	}
	
	}
	
	private static void MoverHorizontal(GUITexture textura, float desplazamiento){
		Rect inset = textura.pixelInset;
		inset.x = inset.x + desplazamiento;
		textura.pixelInset = inset;
	}
	
	private static void MoverHorizontal(GUIText texto, float desplazamiento){
		Vector2 offset = texto.pixelOffset;
		offset.x = offset.x + desplazamiento;
		texto.pixelOffset = offset;
	}
	
	public virtual void Main () {
	
	}
	
}
