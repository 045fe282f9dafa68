/*
 * Clicking resumes the linked ControlAnimation at full speed.
 */
using UnityEngine;

[System.Serializable]
public class ReplayButton : MonoBehaviour 
{
	public ControlAnimation _animation;
	
	public void OnClick()
	{
		if(_animation != null) _animation.Play();
	}
}
