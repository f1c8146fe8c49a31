/*
 * A paint counts as open when its character in the current bike's OpenedColor string (OpenedColor2
 * for bike 2) is '1'.
 */
using System;
using UnityEngine;

public partial class PaintController : MonoBehaviour
{
	public virtual bool CheckPaint(int num)
	{
		return PlayerPrefs.GetString("OpenedColor" + PlayerPrefs.GetInt("Bike"))[num] == '1';
	}
}
