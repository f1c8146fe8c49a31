/*
 * Shows the stored contest result and passes the negated prize to Player.buyItemByCash. Any key
 * then sets LevelForLoad to 1 and loads the splash scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class GetPrizeContest : MonoBehaviour
{
	public Text prizeText;
	public Text placeText;

	public GetPrizeContest()
	{
	}

	public virtual void Start()
	{
		placeText.text = placeText.text + PlayerPrefs.GetInt("PrizeContest") + "$";
		prizeText.text = prizeText.text + PlayerPrefs.GetInt("PlaceContest");
		Player.buyItemByCash(-PlayerPrefs.GetInt("PrizeContest"));
		// Removing the keys after the payout means a later visit reads 0 for both.
		PlayerPrefs.DeleteKey("PrizeContest");
		PlayerPrefs.DeleteKey("PlaceContest");
	}

	public virtual void Update()
	{
		if (Input.anyKey)
		{
			PlayerPrefs.SetInt("LevelForLoad", 1);
			Application.LoadLevelAsync("splash");
		}
	}

	public virtual void Main()
	{
	}
}
