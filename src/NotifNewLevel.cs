/*
 * Level-up popup. Start shows the new rating and passes rating*100 and -1 to Player.buyItemByCash
 * and Player.changeScoreUpdate. Any key refreshes the parent's TestUI cash and hides the popup.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class NotifNewLevel : MonoBehaviour
{
	public Text levelText;
	public Text prizeText;

	public NotifNewLevel()
	{
	}

	public virtual void Start()
	{
		this.levelText.text = Player.raiting + "";
		this.prizeText.text = "Your prize " + Player.raiting * 100 + " cash and 1 score update";
		Player.buyItemByCash(-(Player.raiting * 100));
		Player.changeScoreUpdate(-1);
		// Every tenth rating adds -2 more. For example, rating 20 gives 2000 cash and 3 score
		// updates in total.
		if (Player.raiting % 10 == 0)
		{
			Player.changeScoreUpdate(-2);
			this.prizeText.text = "Your prize " + Player.raiting * 100 + " cash and 3 score update";
		}
		
		// Clearing the flag stops UINotification from reopening a panel for this level-up.
		Notification.active = false;
	}

	public virtual void Update()
	{
		if (Input.anyKey)
		{
			TestUI testUI = (TestUI)base.transform.parent.GetComponent("TestUI");
			testUI.ChangeCash();
			base.gameObject.SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
