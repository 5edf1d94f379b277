using UnityEngine;

[System.Serializable]
public class PosicionDinamica : MonoBehaviour {
	public int tipoCentrado = 0;
	public int desplazamientoX = 0;
	public int desplazamientoY = 0;
	public bool tipoTexto = false;
	
	// Use this for initialization
	public virtual void Start () {
		Redimensionar();
	}
	
	public virtual void Redimensionar () {
		
		int alto = Screen.height;
		int ancho = Screen.width;
		int posicionX = 0;
		int posicionY = 0;
		
		switch(tipoCentrado)
		{
		case 0: //TOP LEFT
			posicionX = 0;
			posicionY = 0;
			break;
		case 1: //MID-TOP
			posicionX = ancho/2;
			posicionY = 0;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false) // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width/2);
			break;
			#endregion
		case 2: //TOP RIGHT
			posicionX = ancho;
			posicionY = 0;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false) // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width);
			break;
			#endregion
		case 3: //MID-LEFT
			posicionX = 0;
			posicionY = alto/2;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false) // Si no es texto..
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			break;
			#endregion
		case 4: //MID-MID
			posicionX = ancho/2;
			posicionY = alto/2;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false){ // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width/2);
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			}
			break;
			#endregion
		case 5: //MID-RIGHT
			posicionX = ancho;
			posicionY = alto/2;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false){ // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width);
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			}
			break;
			#endregion
		case 6: //BOTTOM-LEFT
			posicionX = 0;
			posicionY = alto;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false) // Si no es texto..
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			break;
			#endregion
		case 7: //BOTTOM-MID
			posicionX = ancho/2;
			posicionY = alto;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false){ // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width/2);
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			}
			break;
			#endregion
		case 8: //BOTTOM-RIGHT
			posicionX = ancho;
			posicionY = alto;
			#region Modificador Texto
			//Modificador derivado de si es un guiText o un guiTexture
			if(tipoTexto == false){ // Si no es texto..
				posicionX = (int)(posicionX-guiTexture.pixelInset.width);
				posicionY = (int)(posicionY-guiTexture.pixelInset.height);
			}
			break;
			#endregion
		}
		
		if(tipoTexto == false)
		{
			Rect inset = gameObject.guiTexture.pixelInset;
			inset.x = posicionX + desplazamientoX;
			inset.y = posicionY + desplazamientoY;
			gameObject.guiTexture.pixelInset = inset;
		}
		else
		{
			Vector2 offset = gameObject.guiText.pixelOffset;
			offset.x = posicionX + desplazamientoX;
			offset.y = posicionY + desplazamientoY;
			gameObject.guiText.pixelOffset = offset;
		}
		
	}
	
	public virtual void Main(){
	}
}
