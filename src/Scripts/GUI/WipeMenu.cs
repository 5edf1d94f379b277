/*
 * Drives a horizontal swipe between three pages of UI buttons. While the finger is held, Update
 * passes each frame's drag to MoverPagina, which slides the current page and adds up the distance.
 * Update then either completes the swipe through TerminarMovimiento or, on release, eases the page
 * back through RevertirMovimiento. Both start a half-second tween stamped in tiempoAnimacion, and
 * the flags reset only after it ends.
 */
using System;
using UnityEngine;

[System.Serializable]
public class WipeMenu : MonoBehaviour{
	public InputManager input;	
	/// <summary>
	/// Set from a button's touch down until touch up inside; while true, Update neither starts nor
	/// completes a swipe.
	/// </summary>
	public bool guiPulsado = false;
	
	public int paginaActual = 0;
	public UIObject[,] paginas;
	/// <summary>
	/// Resting spot of each page object; pages 1 and 2 store page 0's centred position, where they
	/// sit once slid in.
	/// </summary>
	public Vector2[,] posicionesObjetosIniciales;
	
	int sensibilidadWipe = 150;
	int maxPaginas = 3;
	int maxObjetosPagina = 1;
	public bool moviendo = false;
	public float tiempoAnimacion = 0;
	public bool revertir = false;
	public bool terminar = false;
	public Vector2 acumuladoMovimiento = new Vector2();
	int sizeScreenX = 800;
	
	/// <summary>
	/// Sign of the accumulated drag, 1 rightward and -1 leftward; a completed swipe moves
	/// paginaActual by its negative.
	/// </summary>
	public int direccion = 1;
	
	// Use this for initialization
	public virtual void Start(){
		paginas = new UIObject[maxPaginas,maxObjetosPagina];
		posicionesObjetosIniciales = new Vector2[maxPaginas,maxObjetosPagina];
		
		//Juegos clasicos
		paginas[0,0] = UIButton.create("playUp.png", "playUp.png",0,0);
		paginas[0,0].positionCenter();
		posicionesObjetosIniciales[0,0] = paginas[0,0].position;
		 
		// Pages 1 and 2 start one screen width (800) right of centre, off screen.
		paginas[1,0] = UIButton.create("playDown.png", "playUp.png",0,0);
		paginas[1,0].positionCenter();
		Vector3 posicion = paginas[1,0].position;
		posicion.x += sizeScreenX;
		paginas[1,0].position = posicion;
		posicionesObjetosIniciales[1,0] = new Vector2( paginas[0,0].position.x, paginas[0,0].position.y);
		
		paginas[2,0] = UIButton.create("playDown.png", "playUp.png",0,0);
		paginas[2,0].positionCenter();
		posicion = paginas[2,0].position;
		posicion.x += sizeScreenX;
		paginas[2,0].position = posicion;
		posicionesObjetosIniciales[2,0] = new Vector2( paginas[0,0].position.x, paginas[0,0].position.y);
		
		
		((UIButton)paginas[0,0]).onTouchUpInside += boton => OnTouchExit();
		((UIButton)paginas[0,0]).onTouchDown += boton => OnTouch();
		
		((UIButton)paginas[1,0]).onTouchUpInside += boton => OnTouchExit();
		((UIButton)paginas[1,0]).onTouchDown += boton => OnTouch();
		
		((UIButton)paginas[2,0]).onTouchUpInside += boton => OnTouchExit();
		((UIButton)paginas[2,0]).onTouchDown += boton => OnTouch();
	}

	// Update is called once per frame
	public virtual void Update () {
		if(moviendo)
		{
			// Example: a 200 pixel drag passes 150 and completes; a 100 pixel drag then released
			// reverts.
			if(Mathf.Abs(acumuladoMovimiento.x) > sensibilidadWipe)
			{
				if(!guiPulsado && moviendo && !terminar)
				{	terminar = true;
					TerminarMovimiento();
				}	
			}
			else
			{
				if(!input.pulsado && !revertir)
				{
					revertir = true;
					RevertirMovimiento();
				}	
			}
			
			if(revertir)
			{
				// The 0.5 s wait matches the positionTo duration, so flags clear only after the
				// tween ends.
				if(tiempoAnimacion + .5f < Time.time)
				{
					revertir = false;
					moviendo = false;
					acumuladoMovimiento = Vector2.zero;
				}
			}
			
			if(terminar)
			{
				if(tiempoAnimacion + .5f < Time.time)
				{
					terminar = false;
					moviendo = false;
					acumuladoMovimiento = Vector2.zero;
					// A leftward swipe (direccion -1) on page 0 ends on page 1.
					paginaActual+=-direccion;
				}
			}
		}
		
		
		if(input.pulsado && !guiPulsado && !revertir && !terminar)
		{
			// The first pressed frame only starts tracking; pages move from the next frame on.
			if(!moviendo)
			{	moviendo = true;
				acumuladoMovimiento = Vector2.zero;
			}		
			else
				MoverPagina();
		}			
	}
	
	public virtual void MoverPagina(){
		//MECANICA DEBUG
			//recoger array y mover respectivamente UIObjeto
		for(int i = 0; i<maxObjetosPagina;i++)
		{
			if(paginas[paginaActual,i] != null)
			{
				acumuladoMovimiento.x+=input.deltaPosition.x;
				direccion = (int)Mathf.Sign(acumuladoMovimiento.x);
			
				// Dragging right on page 0 or left on the last page ends the drag without moving
				// anything.
				if(EnLimites())
				{
					moviendo = false;
					Debug.Log("LIMITES");
					break;
				}
			
				Vector3 posicion = paginas[paginaActual,i].position;
				posicion.x+=input.deltaPosition.x;
				paginas[paginaActual,i].position = posicion;
			}
			else
				break;
		}
	}
	
	public virtual void TerminarMovimiento(){
		//MECANICA DEBUG
		for(int i = 0; i<maxObjetosPagina;i++)
		{
			if(paginas[paginaActual,i] != null)
				paginas[paginaActual,i].positionTo(0.5f,posicionesObjetosIniciales[paginaActual,i] + direccion * new Vector2(sizeScreenX,0),Easing.Linear.easeIn);
			else
				break;
		}
		
		for(int i = 0; i<maxObjetosPagina;i++)
		{
			// The neighbour is paginaActual - direccion: swiping left from page 0 slides page 1
			// from +800 to centre.
			if(paginas[paginaActual+-direccion,i] != null)
				paginas[paginaActual+-direccion,i].positionTo(0.5f,paginas[paginaActual+-direccion,i].position + direccion * new Vector3(sizeScreenX,0, 0),Easing.Linear.easeIn);
			else
				break;
		}
	
		tiempoAnimacion = Time.time;
	}
	
	public virtual void RevertirMovimiento(){
		// With nothing to undo it clears the flags at once, so Update's timed reset never runs.
		if(EnLimites() || acumuladoMovimiento.x == 0)
		{
			moviendo = false;
			revertir = false;
			return;
		}
		//MECANICA DEBUG
		for(int i = 0; i<maxObjetosPagina;i++)
		{
			if(paginas[paginaActual,i] != null)
				paginas[paginaActual,i].positionTo(0.5f,posicionesObjetosIniciales[paginaActual,i],Easing.Linear.easeIn);
			else
				return;
		}
		tiempoAnimacion = Time.time;
	}
	
	public virtual void OnTouch(){
		guiPulsado = true;
	}
	
	public virtual void OnTouchExit()
	{
		guiPulsado = false;	
	}
	
	public virtual bool EnLimites()
	{
		return (paginaActual+1 == maxPaginas && direccion == -1 || paginaActual == 0 && direccion == 1)?true:false;
	}
	
	public virtual void Main(){
	}
}
