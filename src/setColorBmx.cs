/*
 * Applies saved BMX colors. Start parses colors_BMX.xml as plain XML and, for each of six fixed
 * part names, turns the node's "_"-separated text into an RGBA color on the material at the same
 * index. A missing file or node leaves the materials unchanged.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class setColorBmx : MonoBehaviour
{
	public UnityScript.Lang.Array nameOfpart;
	public Material[] colors;

	public setColorBmx()
	{
		// The order matters because colors[i] must be the material for nameOfpart[i], and colors
		// needs at least six entries.
		nameOfpart = new UnityScript.Lang.Array(new object[]{"Frame","Fork","Stem","Crank","Hubs","Spoke"});
	}

	public virtual void Start()
	{
		Debug.Log(Application.persistentDataPath);
		XmlDocument xmlDocument = new XmlDocument();
		// With no resolver, external entities or DTDs named in the file are not fetched.
		xmlDocument.XmlResolver = null;
		string path = Application.persistentDataPath + "/colors_" + "BMX" + ".xml";
		if (!File.Exists(path))
		{
			return;
		}
		xmlDocument.Load(path);
		for (int i = 0; i < this.nameOfpart.length; i++)
		{
			XmlNode node = xmlDocument.SelectSingleNode("/parts/" + this.nameOfpart[i]);
			if (node == null)
			{
				continue;
			}
			// Needs four parts, for example "0_0.5_1_1" for opaque light blue.
			string[] array = node.InnerText.Split(new string[]{"_"}, StringSplitOptions.None);
			this.colors[i].color = new Color(UnityBuiltins.parseFloat(array[0]), UnityBuiltins.parseFloat(array[1]), UnityBuiltins.parseFloat(array[2]), UnityBuiltins.parseFloat(array[3]));
		}
	}

	public virtual void Main()
	{
	}
}
