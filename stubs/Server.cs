// Stand-in for the game's server: keeps the player's answer to the GOB invitation and the notices it
// sends, handed out one at a time.
using System.Collections.Generic;
using UnityEngine;

public static class Server
{
    public class Notice { public int type; public string title, message; }

    public static Queue<Notice> notices = new Queue<Notice>();

    public static void Send(int type, string title, string message) =>
        notices.Enqueue(new Notice { type = type, title = title, message = message });

    public static Notice getNotice() => notices.Count > 0 ? notices.Dequeue() : null;

    public static class GOBApi
    {
        public static int agree = -1;
        public static void setAgree(int value) { agree = value; Debug.Log("Server: GOB agree " + value); }
    }
}
