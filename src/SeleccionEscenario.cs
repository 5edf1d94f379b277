/*
 * Greys out locked level images and fills score labels from parallel arrays. Awake clears the done
 * flags and Start calls Datos. Each pass runs only if its loaded flag is already true.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class SeleccionEscenario : MonoBehaviour
{
	public string[] scores;
	public UnityEngine.GUITexture[] nivelesImages;
	public UnityEngine.GUIText[] scoreTexto;
	public bool[] niveles;
	public Texture nivelNoActivado;
	public string coletillaScores = " PTS" ;
	public bool nivelesCogidosXML;
	public bool nivelesActualizados;
	public bool scoreCogidosXML;
	public bool scoreActualizados;
	
	public virtual void Awake() {
	    nivelesActualizados = false;
	    scoreActualizados = false;
		Screen.showCursor = true;
	}
	
	public virtual void Start()
	{
		Datos();
	}
	
	public virtual void Datos() {
		if(nivelesCogidosXML && !nivelesActualizados) {
			var i = 0;
			foreach(UnityEngine.GUITexture nivelImage in this.nivelesImages) {
				// niveles is indexed in step with nivelesImages, so it must be at least as long. A
				// false entry swaps in the locked texture.
				if(!niveles[i]) {
					nivelImage.texture = nivelNoActivado;
				}
				i++;
			}
			nivelesActualizados = true;
		}
		if(scoreCogidosXML && !scoreActualizados) {
			var i = 0;
			foreach(UnityEngine.GUIText scoreTextoat in scoreTexto) {
				// Locked levels get an empty label. Unlocked ones show, for example, "1200" + "
				// PTS" = "1200 PTS".
				if(niveles[i]) {
					scoreTextoat.text = scores[i] + coletillaScores;
				}
				else {
					scoreTextoat.text = string.Empty;
				}
				i++;
			}
			scoreActualizados = true;
		}
	}
	
	
	public virtual void Main()
	{
	}
}
