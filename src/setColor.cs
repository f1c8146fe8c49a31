/*
 * Applies saved custom colors to the selected bike's materials. Start reads colors_{Bike-1}.kod
 * through XMLParse and silently does nothing if the file is absent. For each named part, a texture
 * attribute of "none" sets a plain RGBA color, while any other value loads that texture from
 * Resources.
 */
using System;
using System.IO;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class BikeMat : object
{
	public Material[] parts;
	public string[] name;
	public BikeMat()
	{
	}
}

[Serializable]
public class setColor : MonoBehaviour
{
	public BikeMat[] colors;

	public setColor()
	{
	}

	public virtual void Start()
	{
		Debug.Log(Application.persistentDataPath);
		XMLParse xmlParse = new XMLParse();
		int num = PlayerPrefs.GetInt("Bike") - 1;
		// For example, Bike 2 reads colors_1.kod. colors[num].name and parts must be aligned by
		// index.
		string path = Application.persistentDataPath + "/colors_" + num + ".kod";
		if (!File.Exists(path))
		{
			return;
		}
		xmlParse.loadXml(path);
		for (int i = 0; i < Extensions.get_length(this.colors[num].name); i++)
		{
			string texture = xmlParse.getAttributes("/parts/" + this.colors[num].name[i], "texture");
			// Parts with no texture attribute keep their current material settings.
			if (texture == null)
			{
				continue;
			}
			if (texture == "none")
			{
				// The node text is four "_"-separated floats in RGBA order, so "1_0_0_1" gives
				// opaque red.
				string[] array = xmlParse.getValue("/parts/" + this.colors[num].name[i]).Split(new string[]{"_"}, StringSplitOptions.None);
				this.colors[num].parts[i].mainTexture = null;
				this.colors[num].parts[i].color = new Color(UnityBuiltins.parseFloat(array[0]), UnityBuiltins.parseFloat(array[1]), UnityBuiltins.parseFloat(array[2]), UnityBuiltins.parseFloat(array[3]));
			}
			else
			{
				// White keeps the loaded texture untinted.
				this.colors[num].parts[i].color = Color.white;
				this.colors[num].parts[i].mainTexture = Resources.Load("customPaint/" + texture) as Texture;
			}
		}
	}

	public virtual void Main()
	{
	}
}
