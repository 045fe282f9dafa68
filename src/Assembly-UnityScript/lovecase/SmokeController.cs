/*
 * Emits particles only while enabled, so AppStatus toggling enabled turns the smoke on and off.
 */
using System;
[Serializable]
public class SmokeController : EffectController
{
	public ILUParticleSystem particles;

	public void OnEnable()
	{
		if (this.particles != null)
		{
			this.particles.emit = true;
		}
	}

	public void OnDisable()
	{
		if (this.particles != null)
		{
			this.particles.emit = false;
		}
	}
}
