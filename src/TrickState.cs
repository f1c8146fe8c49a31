/*
 * Holds the current trick number and a fork transform.
 */
using System;
using UnityEngine;

[Serializable]
public class TrickState : MonoBehaviour
{
	public int trick;
	public Transform fork;
}
