/*
 * Serializable holder for three GameObject references, qualif, semifinal and fin.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class progress_status : object
{
	public GameObject qualif;
	public GameObject semifinal;
	public GameObject fin;
	public progress_status()
	{
	}
}
