/*
 * Awake reads the saved settings and purchases, turns each purchase "1" into true, and puts the
 * first setting into InputManager.globalData[2] as 1 or 0.
 */
using UnityEngine;

[System.Serializable]
public class XMLStarterMenuPrincipal : WriteLevel
{
	public string[] settings;
	public bool[] compras;
	
	public void Awake () {
		settings = XMLManager.LeerXML(this, "settings");
		compras = System.Array.ConvertAll(XMLManager.LeerXML(this, "compras"), valor => valor == "1");
		InputManager.globalData[2] = settings[0] == "1" ? 1 : 0;
	}
}
