/*
 * Public run state on one object: start flag, trick count, current level and a TrickState.
 */
using System;
using UnityEngine;

[Serializable]
public class ControllerStates : MonoBehaviour
{
	public bool START;
	public int num_trick;
	public int currentLevel;
	public TrickState tr;
}
