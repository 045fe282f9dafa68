/*
 * Pauses and resumes the main animation by setting clip speeds, and plays the intro animation.
 * Restarting resets the AppStatus flags and reloads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class ControlAnimation : MonoBehaviour {
	
	public Animation _animation;
	public Animation _introAnimation;
	public AudioSource _audioSource;
	
	public void Start()
	{
		// When skipIntro is set, the main animation is paused and the intro played at once.
		if(AppStatus.skipIntro)
		{
			Stop();
			AnimationComplete();
		}
	}
	
	public void Stop()
	{
		// Speed 0 pauses without rewinding, so Play resumes from the same time.
		if(_animation != null) 	
			foreach(AnimationState state in _animation)
		{
			state.speed = 0;
		}
	}
	
	public void Play()
	{
		if(_animation != null) 
			foreach(AnimationState state in _animation)
		{
			state.speed = 1.0f;
		}
	}
	
	public void OnClick()
	{
		Play();
	}
	
	public void PlaySound(AudioClip value)
	{
		if(value == null) return;	
		if(_audioSource == null) return;
		_audioSource.clip = value;
		_audioSource.Play();
	}
	
	public void AnimationComplete()
	{
		if(_introAnimation != null) _introAnimation.Play();
	}
	
	public void RestartAnimations()
	{
		if(_introAnimation != null) 
		{
			AppStatus.firstStonePressed = false;
			AppStatus.secondStonePressed = false;
			// skipIntro stays true across the reload, so Start takes the skip path.
			AppStatus.skipIntro = true;
			AppStatus.LoveResult = 0;
			AppStatus.FirstUserInput = true;
			Application.LoadLevel(0);
		}
	}
	
	public void showEffect()
	{
		AppStatus.showEffect = true;
	}
	
	public void hideEffect()
	{
		AppStatus.showEffect = false;
	}
}
