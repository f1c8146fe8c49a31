/*
 * Opens the panel in notifRect chosen by Notification.typeNotification whenever the static active
 * flag is up. It checks in Start and in every Update, then clears the flag so the panel opens only
 * once. Close hides every panel.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class UINotification : MonoBehaviour
{
	public GameObject[] notifRect;

	public UINotification()
	{
	}

	public virtual void Start()
	{
		if (Notification.active)
		{
			this.Acive();
		}
	}

	public virtual void Update()
	{
		if (Notification.active)
		{
			this.Acive();
		}
	}

	public virtual void Acive()
	{
		// typeNotification must be a valid index into notifRect.
		this.notifRect[Notification.typeNotification].SetActive(true);
		Notification.active = false;
	}

	public virtual void Close()
	{
		for (int i = 0; i < Extensions.get_length(this.notifRect); i++)
		{
			this.notifRect[i].SetActive(false);
		}
	}

	public virtual void Main()
	{
	}
}
