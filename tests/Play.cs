using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, with the statics of a fresh start, and runs its commands; gives back all
// that was printed since the start, screen lines included.
static class Play
{
	/// <summary>
	/// Shared by every test and cleared by Start, so tests must not run at once; the assembly
	/// attribute above turns parallel runs off.
	/// </summary>
	static readonly StringWriter output = new StringWriter();

	// Both people written and submitted: the result is 63%.
	public static readonly string[] Couple = { "tap Name", "type Jan Novák", "tap Date", "type 3.5.2000", "tap Paper",
		"tap Name", "type Eva Dvořáková", "tap Date", "type 4.4.2000", "tap Paper" };

	public static string Start(string level, RuntimePlatform platform, params string[] commands)
	{
		// Each test runs in one process, so these statics are reset by hand or they would carry
		// over from the previous test.
		AppStatus.FirstUserInput = true;
		AppStatus.skipIntro = AppStatus.showEffect = AppStatus.firstStonePressed = AppStatus.secondStonePressed = false;
		AppStatus.LoveResult = 0;
		Application.quitting = false;
		Input.acceleration = Vector3.zero;
		iPhoneKeyboard.current = null;
		UICamera.selectedObject = null;
		// Cleared before redirecting, so the result holds only this start's prints.
		output.GetStringBuilder().Clear();
		Console.SetOut(output);
		Game.Start(level, platform);
		// The screen right after starting is recorded before any command runs.
		output.WriteLine(Game.Screen());
		return Then(commands);
	}

	public static string Then(params string[] commands)
	{
		foreach (string command in commands)
		{
			Game.Run(command);
			output.WriteLine(Game.Screen());
		}
		// Everything since Start, not only what these commands printed.
		return output.ToString();
	}

	public static string Screen() { return Game.Screen(); }

	/// <summary>
	/// First object with that name; when there is none, Find and Particles fail on it.
	/// </summary>
	public static GameObject Object(string name) { return Scene.objects.Find(go => go.name == name); }

	public static T Find<T>(string name) where T : Component { return (T)Object(name).GetComponent(typeof(T)); }

	// The particles of a system that it has made so far.
	public static ILUParticle[] Particles(string system)
	{
		// Direct children only.
		return Scene.objects.FindAll(go => go.transform.parent == Object(system).transform)
			.ConvertAll(go => (ILUParticle)go.GetComponent(typeof(ILUParticle))).ToArray();
	}

	public static void InOrder(string output, params string[] lines)
	{
		// Each search starts where the previous line matched, not after it, so two equal lines are
		// both satisfied by one occurrence.
		int at = 0;
		foreach (string line in lines)
		{
			at = output.IndexOf(line, at, StringComparison.Ordinal);
			Assert.True(at >= 0, "missing, or out of order: " + line);
		}
	}
}
