using UnityEngine;
using System.IO;
using System.Xml;

[System.Serializable]
public class XMLManager : WriteLevel
{
	public WriteScore writeScore;
	public WriteScore writeVecesPlay;
	
	public bool newRecord { get { return writeScore.newRecord; } }
	
	public void Awake () {
		// Two separate WriteScore components: writeScore keeps its own path and writeVecesPlay is
		// pointed at vecesPlay.xml.
		writeScore = gameObject.AddComponent<WriteScore>();
		writeVecesPlay = gameObject.AddComponent<WriteScore>();
		writeVecesPlay.pathXml = "/vecesPlay.xml";
		// Makes sure all three saved files exist before anything reads them.
		RutaXML(this, "niveles");
		RutaXML(this, "scores");
		RutaXML(this, "vecesPlay");
	}
	
	public void EscribirNiveles (int nivel) {
		parseXML(nivel);
	}
	
	public void EscribirScores (int nivel, float score) {
		// The score is truncated, not rounded: 734.9 is saved as 734.
		writeScore.parseXML(nivel, (int)score);
	}
	
	//Como el score: se guarda si supera al guardado
	public void EscribirVecesPlay (int nivel, int vecesPlay) {
		writeVecesPlay.parseXML(nivel, vecesPlay);
	}
	
	//Ruta del xml guardado junto a los de WriteLevel y WriteScore; la primera vez copia el de Resources
	public static string RutaXML (WriteLevel rutas, string nombre) {
		string ruta = (Application.platform == RuntimePlatform.IPhonePlayer ? rutas.GetiPhoneDocumentsPath() : Application.platform == RuntimePlatform.Android ? rutas.GetAndroidDocumentsPath() : rutas.GetPCPath()) + "/" + nombre + ".xml";
		// Copies from Resources only when no saved file exists, so saved progress is never
		// overwritten; a Resources asset with that name must exist.
		if (!File.Exists(ruta)) {
			Directory.CreateDirectory(Path.GetDirectoryName(ruta));
			File.WriteAllText(ruta, (Resources.Load(nombre) as TextAsset).text);
		}
		return ruta;
	}
	
	//Valores de los nodos del xml guardado, en orden
	public static string[] LeerXML (WriteLevel rutas, string nombre) {
		XmlDocument doc = new XmlDocument();
		// No external DTD or entity is fetched while loading.
		doc.XmlResolver = null;
		doc.Load(RutaXML(rutas, nombre));
		// Index i of the result is the root's i-th child, in document order.
		XmlNodeList nodeList = doc.DocumentElement.ChildNodes;
		string[] valores = new string[nodeList.Count];
		for (int i = 0; i < valores.Length; i++)
			valores[i] = nodeList[i].InnerXml;
		return valores;
	}
}
