using UnityEngine;

[System.Serializable]
public class GUI_TextoBasico : MonoBehaviour {

	//---CAMPOS PARA PINTAR NUESTRA INTERFAZ
		//posicion en pantalla
		//size x,y
		//profundidad en que se pinta
		//Propiedades de estilo
		
	//estos campos los llenaremos en el inspector
	public int profundidad;
	public string texto = string.Empty;
	
	//posicion
	
	public int x;
	public int y;
	public int size_x ;
	public int size_y ;
	
	virtual public void OnGUI () {
		GUI.depth = profundidad;
		PosicionamientoDinamicoSegunPantalla();
		GUI.Label(new Rect(x,y,size_x, size_y),texto);
	}
	
	virtual public void PosicionamientoDinamicoSegunPantalla () {
		//en caso de que la posición sea negativa la colocaremos en relación a la pantalla
		if(x < -1)
			x = Screen.width + x;
		if(y < -1)
			y = Screen.height + y;
		if(size_x < -1)
			size_x = Screen.width + size_x;
		if(size_y < -1)
			size_y = Screen.height + size_y;
	}
	
	public void Main() {
	}
}
