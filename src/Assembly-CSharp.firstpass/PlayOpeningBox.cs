/*
 * Scrubs two animations by hand: each Update moves _currentTime forward while open and backward
 * while closed, then sets both clip states to that time. When the time reaches the clip length,
 * the object deactivates, the two models hide, particles start emitting and the light turns on.
 */
using UnityEngine;

[System.Serializable]
public class PlayOpeningBox : MonoBehaviour 
{
	public GameObject lvikoModel;
	public GameObject rvikoModel;
	
	public Animation lvikoAnim;
	public Animation rvikoAnim;
	
	public GameObject particlSystem;
	public Light particleLight;
	
	bool _opened;
	
	float _currentTime;
	/// <summary>
	/// Time span for scrubbing, in seconds; the default 2 means about 120 frames at 60 fps to open
	/// fully.
	/// </summary>
	float _clipLength = 2.0f;
	
	AnimationState lvikoClip;
	AnimationState rvikoClip;
	
	public void Start()
	{
		if(lvikoModel != null) lvikoModel.active = true;
		if(rvikoModel != null) rvikoModel.active = true;
		if(particleLight != null) particleLight.enabled = false;
	}
	
	public void Update()
	{
		if(_opened) _currentTime += Time.deltaTime;
		else 		_currentTime -= Time.deltaTime;
		
		// Checked before clamping, so reaching exactly 2.0 still completes.
		if(_currentTime >= _clipLength) animationComplete();
		
		_currentTime = Mathf.Clamp(_currentTime, 0.0f, _clipLength);
		
		if(lvikoAnim != null && lvikoAnim.clip != null)
		{
			// Weight 1 and enabled make the state drive the model at the given time without
			// playback.
			lvikoClip = lvikoAnim[lvikoAnim.clip.name];
			lvikoClip.weight = 1.0f;	
			lvikoClip.enabled = true;
			lvikoClip.time = _currentTime;
		}
		
		if(rvikoAnim != null && rvikoAnim.clip != null)
		{
			rvikoClip = rvikoAnim[rvikoAnim.clip.name];
			rvikoClip.weight = 1.0f;
			rvikoClip.enabled = true;
			rvikoClip.time = _currentTime;
		}
	}
	
	public void animationComplete()
	{
		this.gameObject.active = false;
		
		if(particlSystem != null)
		{
			ILUParticleSystem system = particlSystem.GetComponent(typeof(ILUParticleSystem)) as ILUParticleSystem;
			if(system != null) system.emit = true;
		}
		
		if(lvikoModel != null) lvikoModel.active = false;
		if(rvikoModel != null) rvikoModel.active = false;
		
		if(particleLight != null) particleLight.enabled = true;
	}
	
	public void OnClick()
	{
		// Toggling mid-way reverses direction from the current time, as _currentTime is not reset.
		_opened = !_opened;
	}
}
