/*
 * Shows the count of four piece kinds (horizontal beams, vertical beams, wooden sticks, springs)
 * as two digit images each, taking the textures from tiempo.texturaNumeros. PreCalculo sets the
 * digits from the totals in configEscenario at start, CambiarNumero redraws one kind with a new
 * amount, and Desactivar and Activar hide or show one kind's digits. The kind codes differ:
 * CambiarNumero uses 1 spring, 2 stick, 3 horizontal, 4 vertical, while Desactivar and Activar use
 * 1 horizontal, 2 vertical, 3 stick, 4 spring.
 */
using UnityEngine;

[System.Serializable]
public class NumPiezas : MonoBehaviour {
	/// <summary>
	/// In each pair the object ending in 1 shows tens and the one ending in 2 shows units.
	/// </summary>
	public GUITexture numMuelle1;
	public GUITexture numMuelle2;
	public GUITexture numPalo1;
	public GUITexture numPalo2;
	
	public GUITexture numVigaHori1;
	public GUITexture numVigaHori2;
	
	public GUITexture numVigaVerti1;
	public GUITexture numVigaVerti2;
	
	public ConfigEscenario configEscenario;
	/// <summary>
	/// Its texturaNumeros is indexed by digit, so it must hold an image for each digit from 0 to 9.
	/// </summary>
	public Tiempo tiempo;
	
	// Use this for initialization
	public virtual void Start () {
		// Runs once here, so configEscenario and tiempo must be assigned before Start.
		PreCalculo();
	}
	
	public virtual void PreCalculo(){
		int unidades;
		
		int decenasDinamico;		int decenas;
				
		
		//VIGAS HORIZONTALES
		if(configEscenario.numPiezasHorizontales == 0)
		{
			numVigaHori1.gameObject.active = false;
			numVigaHori2.gameObject.active = false;
		}
		else
		{
			// Example: 23 gives units 3 and tens 2; 7 gives tens 0, so the tens image is hidden
			// and one digit shows.
			unidades = configEscenario.numPiezasHorizontales % 10;
			decenas = configEscenario.numPiezasHorizontales / 10;
			
			// Only two digits are kept: 123 gives tens 12, reduced to 2, so it displays 23.
			decenasDinamico = decenas % 10;
		
			numVigaHori2.texture = tiempo.texturaNumeros[unidades];
			if(decenasDinamico != 0)
				numVigaHori1.texture = tiempo.texturaNumeros[decenasDinamico];
			else
				numVigaHori1.gameObject.active = false;
		}
		
		//VIGAS VERTICALES
		if(configEscenario.numPiezasVerticales == 0)
		{
			numVigaVerti1.gameObject.active = false;
			numVigaVerti2.gameObject.active = false;
		}
		else
		{
			unidades = configEscenario.numPiezasVerticales % 10;
			decenas = configEscenario.numPiezasVerticales / 10;
			
			decenasDinamico = decenas % 10;
			
			numVigaVerti2.texture = tiempo.texturaNumeros[unidades];

			if(decenasDinamico != 0)
				numVigaVerti1.texture = tiempo.texturaNumeros[decenasDinamico];
			else
				numVigaVerti1.gameObject.active = false;
		}
		
		//PALOS MADERA
		if(configEscenario.numPiezasMaderaHorizontales == 0)
		{
			numPalo1.gameObject.active = false;
			numPalo2.gameObject.active = false;
		}
		else
		{
			unidades = configEscenario.numPiezasMaderaHorizontales % 10;
			decenas = configEscenario.numPiezasMaderaHorizontales / 10;
			
			decenasDinamico = decenas % 10;
			
			numPalo2.texture = tiempo.texturaNumeros[unidades];
			
			if(decenasDinamico != 0)
				numPalo1.texture = tiempo.texturaNumeros[decenasDinamico];
			else
				numPalo1.gameObject.active = false;
		}
		
		//MUELLE
		if(configEscenario.numPiezasMuelle == 0)
		{
			numMuelle1.gameObject.active = false;
			numMuelle2.gameObject.active = false;
		}
		else
		{
			unidades = configEscenario.numPiezasMuelle % 10;
			decenas = configEscenario.numPiezasMuelle / 10;
			
			decenasDinamico = decenas % 10;
			
			numMuelle2.texture = tiempo.texturaNumeros[unidades];
			
			if(decenasDinamico != 0)
				numMuelle1.texture = tiempo.texturaNumeros[decenasDinamico];
			else
				numMuelle1.gameObject.active = false;
		}
	}
	
	/// <summary>
	/// Unlike PreCalculo, it switches the tens object back on when the tens digit is nonzero, so a
	/// count can cross 10 both ways. It never changes the units object's active state, and any
	/// unknown code does nothing.
	/// </summary>
	public virtual void CambiarNumero(int objeto, int cantidad){
		int unidades;
		
		int decenasDinamico;		int decenas;
		
		if(objeto == 1) //MUELLE
		{
			unidades = cantidad % 10;
			decenas = cantidad / 10;
			
			decenasDinamico = decenas % 10;
		
			numMuelle2.texture = tiempo.texturaNumeros[unidades];
			if(decenasDinamico != 0)
			{
				numMuelle1.texture = tiempo.texturaNumeros[decenasDinamico];
				numMuelle1.gameObject.active = true;
			}
			else
				numMuelle1.gameObject.active = false;
		}
		else if(objeto == 2) //PALO
		{
			unidades = cantidad % 10;
			decenas = cantidad / 10;
			
			decenasDinamico = decenas % 10;
		
			numPalo2.texture = tiempo.texturaNumeros[unidades];
			if(decenasDinamico != 0)
			{
				numPalo1.texture = tiempo.texturaNumeros[decenasDinamico];
				numPalo1.gameObject.active = true;
			}
			else
				numPalo1.gameObject.active = false;
		}
		else if(objeto == 3) //VIGA HORIZONTAL
		{
			unidades = cantidad % 10;
			decenas = cantidad / 10;
			
			decenasDinamico = decenas % 10;
		
			numVigaHori2.texture = tiempo.texturaNumeros[unidades];
			if(decenasDinamico != 0)
			{
				numVigaHori1.texture = tiempo.texturaNumeros[decenasDinamico];
				numVigaHori1.gameObject.active = true;
			}
			else
				numVigaHori1.gameObject.active = false;
		}
		else if(objeto == 4) //VIGA VERTICAL
		{
			unidades = cantidad % 10;
			decenas = cantidad / 10;
			
			decenasDinamico = decenas % 10;
		
			numVigaVerti2.texture = tiempo.texturaNumeros[unidades];
			if(decenasDinamico != 0)
			{
				numVigaVerti1.texture = tiempo.texturaNumeros[decenasDinamico];
				numVigaVerti1.gameObject.active = true;
			}
			else
				numVigaVerti1.gameObject.active = false;
		}
	}
		
	//Desactiva los GUITexture de la pieza relativa.
	public virtual void Desactivar (int numPieza){
		if(numPieza == 1) //VIGA HORIZONTAL
		{
			numVigaHori1.gameObject.active = false;
			numVigaHori2.gameObject.active = false;
		}
		else if (numPieza == 2) //VIGA VERTICAL
		{
			numVigaVerti1.gameObject.active = false;
			numVigaVerti2.gameObject.active = false;
		}
		else if (numPieza == 3) //MADERA HORIZONTAL
		{
			numPalo1.gameObject.active = false;
			numPalo2.gameObject.active = false;
		}
		else if (numPieza == 4) //MUELLE
		{
			numMuelle1.gameObject.active = false;
			numMuelle2.gameObject.active = false;
		}
	}
	
	//Activa los GUITexture de la pieza relativa.
	public virtual void Activar (int numPieza){
		// The units digit is always shown and the tens digit only when the total minus the
		// matching Actuales field is 10 or more. Example: total 15 with
		// numPiezasHorizontalesActuales 3 leaves 12, so both show. Textures are not set here, so
		// they keep whatever was last assigned.
		if(numPieza == 1) //VIGA HORIZONTAL
		{
			if(configEscenario.numPiezasHorizontales - configEscenario.numPiezasHorizontalesActuales	> 9)
				numVigaHori1.gameObject.active = true;
			
			numVigaHori2.gameObject.active = true;
		}
		else if (numPieza == 2) //VIGA VERTICAL
		{
			if(configEscenario.numPiezasVerticales - configEscenario.numPiezasVerticalesActuales > 9)
				numVigaVerti1.gameObject.active = true;
				
			numVigaVerti2.gameObject.active = true;
		}
		else if (numPieza == 3) //MADERA HORIZONTAL
		{
			if(configEscenario.numPiezasMaderaHorizontales - configEscenario.numPiezasMaderaHorizontalesActuales > 9)
				numPalo1.gameObject.active = true;
				
			numPalo2.gameObject.active = true;
		}
		else if (numPieza == 4) //MUELLE
		{
			if(configEscenario.numPiezasMuelle - configEscenario.numPiezasMuelleActuales > 9)
				numMuelle1.gameObject.active = true;
			
			numMuelle2.gameObject.active = true;
		}
	}
	
	public virtual void Main(){
	}
}
