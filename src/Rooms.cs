/*
 * Room ids shared by scripts: writers store at IDRooms[countRoom] and then increment countRoom,
 * within five slots.
 */
using System;

public class Rooms
{
	public static int countRoom;
	public static string[] IDRooms = new string[5];
}
