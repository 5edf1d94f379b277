/*
 * Marks a level as done by setting to 1 every element named nivel plus the given value in
 * niveles.xml, then rewrites the file. The folder is chosen by platform: the Documents folder on
 * iPhone, persistentDataPath on Android, and a path from GetPCPath elsewhere.
 */
using UnityEngine;
using System;
using System.Xml;
using System.IO;

#pragma warning disable 0219
#pragma warning disable 0414 
#pragma warning disable 0162 

[System.Serializable]
public class WriteLevel : MonoBehaviour
{
	public string pathXml;
	public string internalPath;
	public WriteLevel ()
	{
		pathXml = "/niveles.xml";
		internalPath = string.Empty;
	}
	public virtual void  parseXML (object nivel)
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			internalPath = GetiPhoneDocumentsPath();
		} else if (Application.platform == RuntimePlatform.Android) {
			internalPath = GetAndroidDocumentsPath();
		} else {
			internalPath = GetPCPath();
		}
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		doc.Load(internalPath + pathXml);
		// For nivel 3 the tag is nivel3. If no element matches, the unchanged document is still
		// written back.
		XmlNodeList nodeList = doc.GetElementsByTagName("nivel" + nivel);
		foreach (XmlNode node in nodeList)
		{
			node.InnerXml = "1";
		}
		string s = doc.OuterXml;
		// StreamWriter replaces the file's whole contents with the serialized document.
		StreamWriter writer = new StreamWriter(internalPath + pathXml);
		writer.Write(s);
		writer.Close();
	}
	public virtual string GetPCPath ()
	{
		string sharedPath = string.Empty;
		return sharedPath;
	}
	public virtual string GetiPhoneDocumentsPath ()
	{
		// Trims five characters from the end of dataPath, then the last path segment. For example,
		// /a/b/App.app/Data gives /a/b/App.app, then /a/b, and the method returns /a/b/Documents.
		string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		path = path.Substring(0, path.LastIndexOf("/"));
		return path + "/Documents";
	}
	public virtual string GetAndroidDocumentsPath ()
	{
		return Application.persistentDataPath;
	}
	public virtual void  Main ()
	{
	}
}
