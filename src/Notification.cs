/*
 * Static mailbox. Active stores the type, title and message and raises active. UINotification
 * polls that flag, opens the panel at index typeNotification, and clears the flag.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Notification : MonoBehaviour
{
	public static bool active;
	public static int typeNotification;
	public static string title;
	public static string mesage;

	public Notification()
	{
	}

	public static void Active(int type, string titl, string msg)
	{
		Notification.active = true;
		Notification.typeNotification = type;
		Notification.title = titl;
		Notification.mesage = msg;
	}
}
