/*
 * Keeps per-bike paint unlocks in customPaint.kod under persistentDataPath. The file holds
 * Crypt-encrypted XML whose openedColor text has one pipe-separated flag string per bike. Awake
 * creates the file or loads it into the PlayerPrefs keys OpenedColor1…n. Paint applies an open
 * color or buys a locked one for gold, and OpenPaint marks it and rewrites the file through
 * UpdateXML.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class BikePaint : object
{
	public CustomPaint[] paints;

	public BikePaint()
	{
	}
}

[Serializable]
public partial class PaintController : MonoBehaviour
{
	/// <summary>
	/// Indexed by the Bike pref minus 1. Each entry's paints are indexed by color number.
	/// </summary>
	public BikePaint[] bike;

	public PaintController()
	{
	}

	public virtual void Awake()
	{
		if (!File.Exists(Application.persistentDataPath + "/customPaint.kod"))
		{
			this.CreateXML();
		}
		else
		{
			this.LoadXML();
		}
	}

	public virtual void Start()
	{
		// Bike is 1-based, so Bike 2 applies bike[1].paints[CurrentColor2].
		this.bike[PlayerPrefs.GetInt("Bike") - 1].paints[PlayerPrefs.GetInt("CurrentColor" + PlayerPrefs.GetInt("Bike"))].ApplyPaint();
	}

	public virtual void ButtonPaint(int num)
	{
		this.Paint(num, 1);
	}

	/// <summary>
	/// The color is applied only if it is already open or buyItemByGold(cost) returns true.
	/// ButtonPaint always passes cost 1.
	/// </summary>
	public virtual void Paint(int num, int cost)
	{
		if (this.CheckPaint(num))
		{
			PlayerPrefs.SetInt("CurrentColor" + PlayerPrefs.GetInt("Bike"), num);
			this.bike[PlayerPrefs.GetInt("Bike") - 1].paints[num].ApplyPaint();
			Debug.Log("Check Paint");
		}
		else
		{
			if (Player.buyItemByGold(cost))
			{
				this.OpenPaint(num);
				PlayerPrefs.SetInt("CurrentColor" + PlayerPrefs.GetInt("Bike"), num);
				this.bike[PlayerPrefs.GetInt("Bike") - 1].paints[num].ApplyPaint();
				Debug.Log("BuyPaint");
			}
		}
	}

	public virtual void OpenPaint(int num)
	{
		string openedColors = PlayerPrefs.GetString("OpenedColor" + PlayerPrefs.GetInt("Bike"));
		string text = "1";
		// The first flag is always written as "1", and the string's length is kept. For "10000"
		// and num 3 the result is "10010". A num at or past the length changes nothing.
		for (int i = 1; i < Extensions.get_length(openedColors); i++)
		{
			if (num != i)
			{
				text += openedColors[i];
			}
			else
			{
				text += "1";
			}
		}
		PlayerPrefs.SetString("OpenedColor" + PlayerPrefs.GetInt("Bike"), text);
		Debug.Log(text);
		UpdateXML();
	}

	// All Data is written into encrypted XML file. 
	public virtual void CreateXML()
	{
		// The default file unlocks color 0 for six bikes. LoadXML reads one segment per bike, so
		// bike may have at most six entries.
		string[] lines = new string[] { Crypt.Encrypt("<?xml version='1.0'?><settings><openedColor>10000|10000|10000|10000|10000|10000</openedColor></settings>") };
		File.WriteAllLines(Application.persistentDataPath + "/customPaint.kod", lines);
		// Missing current colors default to 0, the color unlocked above. LoadXML then copies the
		// new file into PlayerPrefs.
		for (int i = 1; i <= Extensions.get_length(this.bike); i++)
		{
			if (!PlayerPrefs.HasKey("CurrentColor" + i))
			{
				PlayerPrefs.SetInt("CurrentColor" + i, 0);
			}
		}
		LoadXML();
	}

	public virtual void UpdateXML()
	{
		string[] lines = new string[1];
		string openedColors = string.Empty;
		for (int i = 1; i <= Extensions.get_length(this.bike); i++)
		{
			// Joins the strings for bikes 1…n with "|", giving the layout LoadXML splits.
			openedColors += (i > 1 ? "|" : string.Empty) + PlayerPrefs.GetString("OpenedColor" + i);
		}
		lines[0] = Crypt.Encrypt("<?xml version='1.0'?><settings><openedColor>" + openedColors + "</openedColor></settings>");
		File.WriteAllLines(Application.persistentDataPath + "/customPaint.kod", lines);
	}

	public virtual void LoadXML()
	{
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.XmlResolver = null;
		// Reads the file through WWW and spins until it finishes, so Awake blocks until the data
		// is in.
		WWW www = new WWW("file:///" + Application.persistentDataPath + "/customPaint.kod");
		while (!www.isDone)
		{
		}
		string text = Crypt.Decrypt(www.text);
		Debug.Log(text);
		xmlDocument.LoadXml(text);
		
		// Segment i-1 goes to OpenedColor{i}. A file with fewer segments than bikes makes the
		// index fail.
		string[] openedColors = xmlDocument.SelectSingleNode("/settings/openedColor").InnerText.Split(new string[]{"|"}, StringSplitOptions.None);
		for (int i = 1; i <= Extensions.get_length(this.bike); i++)
		{
			PlayerPrefs.SetString("OpenedColor" + i, openedColors[i - 1]);
		}
	}

	public virtual void Main()
	{
	}
}
