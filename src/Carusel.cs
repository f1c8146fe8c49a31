/*
 * Turns a ring of image buttons into a touch-driven carousel. Start gives each button its sprite
 * and spreads the buttons evenly around the y axis. Update turns the whole object by one-finger
 * drags and keeps it spinning with a decaying momentum after release. It then counter-rotates each
 * button so it keeps facing the same way and scales it by depth so nearer buttons look larger.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;
using UnityEngine.UI;

[Serializable]
public class Carusel : MonoBehaviour
{
	public int curObject;
	public Sprite[] sprites;
	public Image[] buttons;
	public float radius;
	public float speed;
	private float lastDelta;

	public Carusel()
	{
		this.speed = 0.1f;
	}

	public virtual void Start()
	{
		// sprites must have at least as many entries as buttons, since both are indexed by i.
		for (int i = 0; i < Extensions.get_length(this.buttons); i++)
		{
			this.buttons[i].sprite = this.sprites[i];
			// This is integer division. With 5 buttons the step is 72, giving 0, 72, …, 288. With
			// 7 buttons it is 51, leaving a wider gap before 360.
			int curY = 360 / Extensions.get_length(this.buttons) * i; // target rotation
			Quaternion rotation = this.buttons[i].transform.localRotation;
			Vector3 euler = rotation.eulerAngles;
			euler.y = curY;
			rotation.eulerAngles = euler;
			this.buttons[i].transform.localRotation = rotation;
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			Vector2 deltaPosition = Input.GetTouch(0).deltaPosition;
			float targetY = this.gameObject.transform.localRotation.eulerAngles.y - deltaPosition.x * this.speed;
			Quaternion localRotation = this.gameObject.transform.localRotation;
			Vector3 euler = localRotation.eulerAngles;
			euler.y = targetY;
			localRotation.eulerAngles = euler;
			this.gameObject.transform.localRotation = localRotation;
			// Stores the last drag step so the spin can carry on after the finger lifts.
			this.lastDelta = deltaPosition.x * this.speed;
		}
		else
		{
			float targetY = this.gameObject.transform.localRotation.eulerAngles.y - this.lastDelta;
			Quaternion localRotation = this.gameObject.transform.localRotation;
			Vector3 euler = localRotation.eulerAngles;
			euler.y = targetY;
			localRotation.eulerAngles = euler;
			this.gameObject.transform.localRotation = localRotation;
			// Each frame the momentum shrinks by the fraction deltaTime*5. At 60 fps that is about
			// 8%, so the spin fades within a second or two.
			this.lastDelta = Mathf.Lerp(this.lastDelta, 0f, Time.deltaTime * 5f);
		}
		for (int i = 0; i < Extensions.get_length(this.buttons); i++)
		{
			// Cancels the parent's y turn so each button keeps its own orientation. The world x
			// tilt is then zeroed so the buttons stay upright.
			float buttonY = -this.gameObject.transform.localRotation.eulerAngles.y;
			Quaternion buttonLocalRotation = this.buttons[i].transform.localRotation;
			Vector3 localEuler = buttonLocalRotation.eulerAngles;
			localEuler.y = buttonY;
			buttonLocalRotation.eulerAngles = localEuler;
			this.buttons[i].transform.localRotation = buttonLocalRotation;
			Quaternion buttonRotation = this.buttons[i].transform.rotation;
			Vector3 worldEuler = buttonRotation.eulerAngles;
			worldEuler.x = 0;
			buttonRotation.eulerAngles = worldEuler;
			this.buttons[i].transform.rotation = buttonRotation;
			// scale = (2 - z/100) / 3. For example, z = 0 gives 0.67, z = -100 gives 1 and z = 100
			// gives 0.33.
			float scale = -this.buttons[i].transform.position.z / 100f + 2f;
			this.buttons[i].transform.localScale = new Vector3(scale / 3f, scale / 3f, scale / 3f);
		}
	}

	public virtual void Main()
	{
	}
}
