/*
 * Holds bot logins for the whole process; GOBot.createRoom puts each new login first.
 */
using System;

public class BOT
{
	public static UnityScript.Lang.Array logins = new UnityScript.Lang.Array();
}
