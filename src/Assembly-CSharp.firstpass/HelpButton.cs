/*
 * Plays the main animation at full speed and cross-fades the intro to "Intro", stopping it 0.1
 * seconds later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class HelpButton : MonoBehaviour {
	
	public Animation _animation;
	public Animation _introAnimation;
	
	public IEnumerator OnClick()
	{
		if(_animation != null) 
		{
			_animation.Play();
			if(_animation != null)
				foreach(AnimationState state in _animation)
			{
				// Undoes the speed 0 set by ControlAnimation.Stop.
				state.speed = 1.0f;
			}
		}
		
		if(_introAnimation != null) 
		{
			_introAnimation.CrossFade("Intro", 1.0f, PlayMode.StopAll);
			yield return new WaitForSeconds(0.1f);
			_introAnimation.Stop();
		}
	}
}
