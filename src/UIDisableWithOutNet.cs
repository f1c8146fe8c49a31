/*
 * Sets the button's interactability once, at Start, from whether any network is reachable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class UIDisableWithOutNet : MonoBehaviour
{
	public Button btn;

	public UIDisableWithOutNet()
	{
	}

	public virtual void Start()
	{
		// Both Wi-Fi and carrier data count as reachable, and the button is not updated if
		// connectivity changes later.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			btn.interactable = true;
		}
		else
		{
			btn.interactable = false;
		}
	}

	public virtual void Main()
	{
	}
}
