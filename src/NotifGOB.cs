/*
 * Shows the current notification's text and title and turns bot play off. Agree and DontAgree send
 * the answer through setAgree, and Agree also resets the room list.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class NotifGOB : MonoBehaviour
{
	public Text notifTextUI;
	public Text titleTextUI;

	public NotifGOB()
	{
	}

	public virtual void Start()
	{
		this.notifTextUI.text = Notification.mesage;
		this.titleTextUI.text = Notification.title;
		PlayerPrefs.SetInt("EnableBot", 0);
	}

	public virtual void Agree()
	{
		Server.GOBApi.setAgree(1);
		PlayerPrefs.SetInt("lastRun", -1);
		Rooms.countRoom = 0;
		// The room list is reset to hold only the stored RoomID.
		Rooms.IDRooms[Rooms.countRoom] = PlayerPrefs.GetString("RoomID");
		// After this line, countRoom is 1, matching the single entry at index 0.
		Rooms.countRoom++;
		
	}

	public virtual void DontAgree()
	{
		Server.GOBApi.setAgree(0);
		Debug.Log("No ");
	}

	public virtual void Main()
	{
	}
}
