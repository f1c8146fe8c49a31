/*
 * Offers a one-time rewarded ad. Show plays it, sets the FreeGoldPerDay pref to 1 and destroys
 * this object, and Awake destroys the object whenever that pref is 1.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class UIAddGold : MonoBehaviour
{
	public UnityAdsManager ad;

	public UIAddGold()
	{
	}

	public virtual void Awake()
	{
		if (PlayerPrefs.GetInt("FreeGoldPerDay") == 1)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Show()
	{
		ad.ShowRewardedAd();
		PlayerPrefs.SetInt("FreeGoldPerDay", 1);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
