/*
 * Every 500th FixedUpdate polls Server.getNotice. Any notice it returns goes to
 * Notification.Active. At Unity's default 0.02 s step, that is every 10 seconds.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class NotfServer : MonoBehaviour
{
	private int fUpdate;

	public NotfServer()
	{
	}

	public virtual void FixedUpdate()
	{
		fUpdate++;
		if (this.fUpdate % 500 == 0)
		{
			this.getNtoif();
		}
	}

	public virtual void getNtoif()
	{
		Server.Notice notice = Server.getNotice();
		if (notice != null)
		{
			Notification.Active(notice.type, notice.title, notice.message);
		}
	}

	public virtual void Main()
	{
	}
}
