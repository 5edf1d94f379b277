/*
 * Awake reads the saved level flags, taking each "1" as true, and keeps the scores as strings.
 */
using UnityEngine;

[System.Serializable]
public class XMLStarterSeleccionNivel : WriteLevel
{
	public bool[] niveles;
	public string[] scores;
	
	public void Awake () {
		niveles = System.Array.ConvertAll(XMLManager.LeerXML(this, "niveles"), valor => valor == "1");
		scores = XMLManager.LeerXML(this, "scores");
	}
}
