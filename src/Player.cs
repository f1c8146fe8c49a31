/*
 * Keeps gold, cash, rating and score updates in PlayerPrefs under their property names, reading
 * and writing on every access with no cache. Both buy methods share one balance check.
 */
using System;
using UnityEngine;

public class Player
{
	public static int gold
	{
		get { return PlayerPrefs.GetInt("gold"); }
		set { PlayerPrefs.SetInt("gold", value); }
	}

	public static int cash
	{
		get { return PlayerPrefs.GetInt("cash"); }
		set { PlayerPrefs.SetInt("cash", value); }
	}

	public static int raiting
	{
		get { return PlayerPrefs.GetInt("raiting"); }
		set { PlayerPrefs.SetInt("raiting", value); }
	}

	public static int scoreUpdate
	{
		get { return PlayerPrefs.GetInt("scoreUpdate"); }
		set { PlayerPrefs.SetInt("scoreUpdate", value); }
	}

	public static bool buyItemByGold(int cost)
	{
		return buyItem("gold", cost);
	}

	public static bool buyItemByCash(int cost)
	{
		return buyItem("cash", cost);
	}

	/// <summary>
	/// A balance below cost is left untouched and gives false; a negative cost always passes and
	/// raises the balance, which is how UnityAdsManager pays a reward.
	/// </summary>
	private static bool buyItem(string key, int cost)
	{
		if (PlayerPrefs.GetInt(key) < cost)
		{
			return false;
		}
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) - cost);
		return true;
	}

	public static void changeScoreUpdate(int count)
	{
		scoreUpdate -= count;
	}
}
