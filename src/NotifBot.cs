/*
 * Backs the bot-match prompt. Start creates a bot room, fills the text with the first bot login
 * and the stored title, and sets EnableBot to 1 and PlayPlayer to 0. Agree logs an analytics event
 * on mobile, and DontAgree resets EnableBot to 0.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using System.Collections.Generic;

[Serializable]
public class NotifBot : MonoBehaviour
{
	public Text notifTextUI;
	public Text titleTextUI;
	public GOBot bot;

	public NotifBot()
	{
	}

	public virtual void Start()
	{
		this.bot.createRoom();
		object botName = BOT.logins[0];
		// BOT.logins holds untyped objects, so a non-string entry is coerced before it replaces
		// %BOTNAME%.
		if (!(botName is string))
		{
			botName = RuntimeServices.Coerce(botName, typeof(string));
		}
		this.notifTextUI.text = Notification.mesage.Replace("%BOTNAME%", (string)botName);
		this.titleTextUI.text = Notification.title;
		PlayerPrefs.SetInt("EnableBot", 1);
		PlayerPrefs.SetInt("PlayPlayer", 0);

	}

	public virtual void Agree()
	{
		var eventD = new Dictionary<string, object> { { "Create Room BOT", 1 } };
		if (Application.isMobilePlatform)
			Analytics.CustomEvent("Game Of B.I.K.E.", eventD);
	}

	public virtual void DontAgree()
	{
		PlayerPrefs.SetInt("EnableBot", 0);
	}

	public virtual void Main()
	{
	}
}
