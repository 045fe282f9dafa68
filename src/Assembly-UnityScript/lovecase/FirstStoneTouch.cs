/*
 * Tracks presses on the first stone. OnPress copies the press state into
 * AppStatus.firstStonePressed, and Update spins and fades in a glow sprite while the stone is
 * held.
 */
using System;
using UnityEngine;
[Serializable]
public class FirstStoneTouch : MonoBehaviour
{
	public UISprite stoneEffect;

	private bool _mouseDown;

	public void Start()
	{
	}

	public void Update()
	{
		float deltaTime = Time.deltaTime;
		if (this.stoneEffect != null)
		{
			if (this._mouseDown)
			{
				// Turns a fixed 10 degrees per frame, so the spin speed follows the frame rate.
				this.stoneEffect.transform.Rotate(new Vector3(0f, 0f, 10f));
				this.stoneEffect.color += (new Color(0.58f, 0.4f, 0.58f, 0.5f) - this.stoneEffect.color) * deltaTime * 10f;
			}
			else
			{
				this.stoneEffect.color += (new Color(0.58f, 0.4f, 0.58f, 0f) - this.stoneEffect.color) * deltaTime * 10f;
			}
		}
	}

	public void OnPress(bool value)
	{
		Debug.Log("Stone Press");
		this._mouseDown = value;
		if (value)
		{
			AppStatus.firstStonePressed = true;
		}
		else
		{
			AppStatus.firstStonePressed = false;
		}
	}
}
