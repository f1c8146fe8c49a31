/*
 * Plays the level intro. Start sends the level number and a first-play flag to the Animator. Until
 * START is set, Update eases this camera onto camPerson and then drops the camera's depth to -1. A
 * key press then sets START and ramps the Animator speed. Once START is set, the Animator's start
 * bool is set every frame.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class AnimStart : MonoBehaviour
{
	private ControllerStates cont;
	public Animator _animator;
	public Transform camPerson;
	private bool anyKeyPressed = false;
	private bool first = true;

	public int firstPlay;

	public AnimStart()
	{
	}

	public virtual void Start()
	{
		this.cont = (ControllerStates)UnityEngine.GameObject.FindWithTag("GUI").GetComponent("ControllerStates");

		_animator.SetInteger("level_num", cont.currentLevel); // Посылаем Номер Лвла В Аниматор

		// Only levels 1 and 3 track a first-play key. The value is read before being set to 1, so
		// firstPlay is 0 (GetInt's default) on the first run and 1 afterwards.
		if (cont.currentLevel == 1)
		{
			this._animator.SetInteger("played", PlayerPrefs.GetInt("FirstPlayVienna"));
			firstPlay = PlayerPrefs.GetInt("FirstPlayVienna");
			PlayerPrefs.SetInt("FirstPlayVienna", 1);
			this._animator.SetInteger("played", firstPlay);
		}
		else if (cont.currentLevel == 3)
		{
			this._animator.SetInteger("played", PlayerPrefs.GetInt("FirstPlayCity"));
			firstPlay = PlayerPrefs.GetInt("FirstPlayCity");
			PlayerPrefs.SetInt("FirstPlayCity", 1);
		}

		
	}

	public virtual void Update()
	{
		if (!this.cont.START)
		{

			if (this.gameObject.GetComponent<Camera>().depth == 1.1f && this.first)
			{
				// Lerp by 0.1 closes a tenth of the remaining gap each frame. Arrival is detected
				// below by Vector3 ==, which compares within a small tolerance.
				this.transform.position = Vector3.Lerp(this.transform.position, this.camPerson.position, 0.1f);
				this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this.camPerson.rotation, 0.1f);
			}
			if (this.transform.position == this.camPerson.position)
			{
				this.gameObject.GetComponent<Camera>().depth = -1f;
			}
			// On a first run a key counts only after the camera has arrived and depth is -1.
			// Returning players (firstPlay 1) can start at once.
			if (Input.anyKey && this.gameObject.GetComponent<Camera>().depth == -1 || Input.anyKey && this.firstPlay == 1)
			{
				this.cont.START = true;
			}
			if (Input.anyKey)
			{
				this.anyKeyPressed = true;
			}
			if (this.anyKeyPressed)
			{
				// The speed parameter climbs 0.04 per frame up to 1.2, so going from 0 takes 30
				// frames.
				this._animator.SetFloat("speed", Mathf.MoveTowards(this._animator.GetFloat("speed"), 1.2f, 0.04f));
			}
			return;
		}
		this._animator.SetBool("start", true);
	}

	public virtual void Main()
	{
	}
}
