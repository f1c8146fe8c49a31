/*
 * Reads Quality from PlayerPrefs, then instantiates prefabLow and destroys its own GameObject. It
 * therefore runs once per instance.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Initialized : MonoBehaviour
{
	private int quality;
    public GameObject prefabHigh;
    public GameObject prefabLow;


	private ControllerStates cont;

	public Initialized()
	{
	}

	public virtual void Start()
	{
		this.CheckQuality();

        Instantiate(prefabLow);
        Destroy(gameObject);
	}

	public virtual void CheckQuality()
	{
		this.quality = PlayerPrefs.GetInt("Quality");
	}

	public virtual void Main()
	{
	}
}
