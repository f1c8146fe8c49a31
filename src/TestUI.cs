/*
 * ChangeCash copies the stored cash amount into its label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class TestUI : MonoBehaviour
{
	public Text cashText;

	public virtual void ChangeCash()
	{
		this.cashText.text = Player.cash + "";
	}
}
