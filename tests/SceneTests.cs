/*
 * Covers the scene around the paper: the level loading and the box animations, and the intro with
 * restart and replay. It then checks the opening box that lights up and starts the sparks, and the
 * camera tilting with the accelerometer. Last come the particles, which face the camera and move,
 * grow, recolour and end, and the magnet, which recolours or removes sparks.
 */
using System;
using UnityEngine;
using Xunit;

// Intro and animations, the opening box, the camera, particles and the magnet.
public class SceneTests
{
	static void Speeds(float speed)
	{
		// Every animation state on the Box must have the given speed.
		foreach (AnimationState state in Play.Object("Box").animation) Assert.Equal(speed, state.speed);
	}

	[Fact]
	public void TheBoxAnimationsAndARestartThatSkipsTheIntro()
	{
		// Level 0 loads zenBox2D asynchronously without playing the intro, and Stop freezes the
		// box animations at speed 0.
		string output = Play.Start("0", RuntimePlatform.Android, "send Box Stop");
		Assert.Contains("LoadLevelAsync zenBox2D", output);
		Assert.DoesNotContain("Animation.Play Intro", output);
		Speeds(0);
		Play.Then("tap Replay");
		Speeds(1);

		output = Play.Then("send Box AnimationComplete", "send Box PlaySound click", "tap Help");
		// AnimationComplete starts the intro and Help crossfades it; the intro is stopped only
		// after a further 0.1-second wait.
		Play.InOrder(output, "Animation.Play Intro Intro", "AudioSource.Play Box click", "Animation.Play Box PaperShake", "Animation.CrossFade Intro Intro");
		Assert.DoesNotContain("Animation.Stop Intro", output);
		Assert.Contains("Animation.Stop Intro", Play.Then("wait 0.1"));

		Play.Then("tap Paper", "tap Name", "type Jan", "tap Paper");
		output = Play.Then("send Box RestartAnimations");
		// RestartAnimations reloads level 0 and then zenBox2D, plays the intro, resets
		// FirstUserInput and freezes the box again.
		Play.InOrder(output, "LoadLevel 0", "LoadLevelAsync zenBox2D", "Animation.Play Intro Intro");
		Assert.True(AppStatus.FirstUserInput);
		Speeds(0);
	}

	[Fact]
	public void TheOpeningBoxStartsTheSparksAfterTwoSeconds()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, "tap OpeningBox", "wait 1.5");
		Light light = Play.Find<Light>("Light");
		// The light is still off at 1.5 seconds and on at 2.5, when the box and models are hidden
		// and the sparks emit.
		Assert.False(light.enabled);
		Play.Then("wait 1");
		Assert.True(light.enabled);
		Assert.False(Play.Object("OpeningBox").active || Play.Object("LeftModel").active || Play.Object("RightModel").active);
		Assert.True(Play.Find<ILUParticleSystem>("Sparks").emit);
	}

	[Fact]
	public void TheCameraTurnsSmoothlyWithTheAccelerometerWithinItsLimits()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, "tilt 0.3 -0.2");
		Transform camera = Play.Object("Camera").transform;
		// After one update the camera has only part of the way to go; a second later it rests at 4
		// and 6 degrees.
		Assert.InRange(camera.rotation.eulerAngles.x, 1, 3.9f);
		Play.Then("wait 1");
		Assert.Equal(4, camera.rotation.eulerAngles.x, 2);
		Assert.Equal(6, camera.rotation.eulerAngles.z, 2);
		Play.Then("tilt 3 3", "wait 1");
		// A large tilt stops at the limits: 315 is -45 degrees around x, and 45 around z.
		Assert.Equal(315, camera.rotation.eulerAngles.x, 2);
		Assert.Equal(45, camera.rotation.eulerAngles.z, 2);

		// A camera placed turned keeps its turn around y, and starts its tilt from where it stands.
		var turned = new GameObject("Turned");
		turned.transform.rotation = Quaternion.Euler(-10, 180, 0);
		turned.AddComponent(typeof(TargetCamera));
		Play.Then("tilt 0 0");
		// The turn of 180 around y stays, and x stays near the -10 the camera started from.
		Assert.Equal(180, turned.transform.rotation.eulerAngles.y, 2);
		Assert.InRange(turned.transform.rotation.eulerAngles.x, 350, 359.9f);
	}

	[Fact]
	public void AParticleMovesGrowsChangesColourAndEndsWhileSmokeTurnsEmissionOnAndOff()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, Play.Couple);
		Play.Then("hold Stone1", "hold Stone2", "wait 1");
		ILUParticleSystem system = Play.Find<ILUParticleSystem>("effect6(Clone)");
		Assert.True(system.emit);
		// Holding both stones for a second leaves the clone emitting, with 11 particles in the
		// scene.
		Assert.Equal(11, system.particlesInScene);
		// Tracks one live particle young enough to keep changing over the next 0.3 seconds.
		ILUParticle particle = Array.Find(Play.Particles("effect6(Clone)"), p => p.enabled && p.age > 0.1f && p.age < 0.5f);
		float height = particle.position.y, size = particle.scale.x;
		Vector3 fromCamera = particle.position - Play.Object("Camera").transform.position;
		Assert.True(Vector3.Angle(particle.rotation * Vector3.forward, fromCamera) < 1, "the billboard faces the camera");
		Color colour = ((MeshFilter)particle.GetComponent(typeof(MeshFilter))).mesh.colors[0];

		Play.Then("release Stone2", "wait 0.3");
		// Releasing one stone stops emission, but the tracked particle keeps rising, growing and
		// changing colour until it ends.
		Assert.False(system.emit);
		Assert.True(particle.position.y > height && particle.scale.x > size);
		Assert.NotEqual(colour, ((MeshFilter)particle.GetComponent(typeof(MeshFilter))).mesh.colors[0]);
		Play.Then("wait 2");
		Assert.False(particle.enabled || particle.gameObject.active);
	}

	[Fact]
	public void ALocalSpaceParticleMovesAlongItsTurnedEmitter()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android);
		var emitter = new GameObject("Emitter");
		// Turned 90 degrees around z, the local velocity up becomes (-1, 0, 0) in the world, and
		// the world velocity adds (0, 1, 0), so the particle moves along (-1, 1, 0).
		emitter.transform.rotation = Quaternion.Euler(0, 0, 90);
		var system = (ILUParticleSystem)emitter.AddComponent(typeof(ILUParticleSystem));
		system.simulateInWorldSpace = false;
		system.localVelocity = new Vector3(0, 1, 0);
		system.worldVelocity = new Vector3(0, 1, 0);
		Play.Then("wait 0.5");
		ILUParticle particle = Array.Find(Play.Particles("Emitter"), p => p.enabled && p.age > 0.1f);
		Vector3 from = particle.transform.position;
		Play.Then("wait 0.1");
		Assert.True(Vector3.Angle(particle.transform.position - from, new Vector3(-1, 1, 0)) < 1);
	}

	[Fact]
	public void TheMagnetChangesAndDestroysSparksInItsZones()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, "tap OpeningBox", "wait 4");
		ILUMagnet magnet = Play.Find<ILUMagnet>("Magnet");
		ILUParticle[] sparks = Play.Particles("Sparks");
		// Some sparks hold the very colour array of the magnet, which shows one zone recolours
		// them.
		Assert.Contains(sparks, p => p.colors == magnet.colors);
		// Others are disabled before reaching maxLife, which shows another zone ends them early.
		Assert.Contains(sparks, p => !p.enabled && p.colors != null && p.age < p.maxLife);
	}
}
