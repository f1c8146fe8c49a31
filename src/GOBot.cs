using System;
using UnityEngine;

/// <summary>
/// Opens a room against a bot whose login is taken at random from botLogins.
/// </summary>
[Serializable]
public class GOBot : MonoBehaviour
{
	public string[] botLogins;

	public virtual void createRoom()
	{
		string login = this.botLogins[new System.Random().Next(this.botLogins.Length)];
		BOT.logins.Insert(0, login);
		Rooms.countRoom = 0;
		Rooms.IDRooms[Rooms.countRoom] = "bot_" + login;
		Rooms.countRoom++;
		Debug.Log("Bot room " + Rooms.IDRooms[0]);
	}
}
