/*
 * Feeds the Animator's num_trick integer from the shared ControllerStates, which Start finds on
 * the object tagged GUI, but only after START is set. ViewLocation sets START on any key.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class Anim : MonoBehaviour
{
	public Animator _animator;
	public Animation _animation;

	private ControllerStates cont;
	private bool first  = false;

	public Anim()
	{
	}

	public virtual void Start()
	{
		this.cont = (ControllerStates)UnityEngine.GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
	}

	public virtual void Update()
	{
		if (this.cont.START)
		{
			// eulerAngles.z runs 0–360, so a slight negative tilt such as -10 reads as 350 and
			// also passes. When trick is 5 but this test fails, the else branch skips it and
			// num_trick keeps its last value.
			if ((this.cont.tr.trick == 5 && this.cont.tr.fork.localRotation.eulerAngles.z > 50) || this.cont.tr.trick == 51)
			{
				this._animator.SetInteger("num_trick", 5);
			}
			else
			{
				if (this.cont.num_trick != 5)
				{
					this._animator.SetInteger("num_trick", this.cont.num_trick);
				}
			}
		}
	}

	public virtual void ViewLocation()
	{
		if (Input.anyKey)
		{
			this.cont.START = true;
		}
	}

	public virtual void Main()
	{
	}
}
