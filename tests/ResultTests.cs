/*
 * Covers what happens after a couple is submitted: holding the two stones darkens the shadow,
 * starts the particle effect and then shows the result. It also covers the desktop, where
 * animation events stand in for the stones, the three share buttons, and Escape.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The stones, the desktop's one pointer, sharing and Back.
public class ResultTests
{
	/// <summary>
	/// Reads the particle count from the "particles=N" part of the screen line.
	/// </summary>
	static int Particles() { return int.Parse(Regex.Match(Play.Screen(), "particles=(\\d+)").Groups[1].Value); }

	[Fact]
	public void HoldingBothStonesShowsTheResultAndTheEffect()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, Play.Couple);
		string output = Play.Then("hold Stone1", "wait 0.5");
		// Holding one stone already plays the sound and darkens the shadow a little.
		Assert.Contains("AudioSource.Play AppStatus ohm", output);
		float oneStone = Play.Find<UISprite>("Shadow").color.a;
		Assert.True(oneStone > 0.05f);

		Play.Then("hold Stone2", "wait 2");
		Assert.True(Play.Find<UISprite>("Shadow").color.a > oneStone);
		Assert.NotNull(Play.Object("effect6(Clone)"));
		// While the effect runs the result is still blank; it appears only after another 1.5
		// seconds.
		Assert.Contains("Result=\"\"", Play.Screen());
		Assert.True(Particles() > 0);

		output = Play.Then("wait 1.5");
		Assert.Contains("Result=\"63%\"", Play.Screen());
		// The box closes before the result animation plays.
		Play.InOrder(output, "Animation.Play Box BoxClose", "Animation.Play ResultLove ResultLove");

		Play.Then("release Stone1", "release Stone2", "wait 2.5");
		Assert.Equal(0, Particles());
	}

	[Fact]
	public void OnADesktopTheAnimationEventsPressBothStones()
	{
		// The showEffect event on the Box presses the stones without touch; Cheat leads to a 90%
		// result.
		Play.Start("zenBox2D", RuntimePlatform.LinuxPlayer, "tap Cheat", "send Box showEffect", "wait 4");
		Assert.Contains("Result=\"90%\"", Play.Screen());
		Play.Then("send Box hideEffect");
		// hideEffect releases both stones, and the next single submit flips the paper, as for a
		// first person.
		Assert.False(AppStatus.firstStonePressed || AppStatus.secondStonePressed);
		string output = Play.Then("tap Name", "type Jan", "tap Paper");
		Assert.Contains("Animation.Play Box PaperFlip", output);
	}

	[Fact]
	public void SharingOpensUrlsWithBothNamesAndTheResult()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, Play.Couple);
		string output = Play.Then("tap Facebook", "tap Twitter", "tap Web");
		// Facebook, Twitter and the web page open in the order tapped, each with both names and
		// 63%.
		Play.InOrder(output,
			"OpenURL https://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=http%3A%2F%2Fwww.app.example%2F%3Ffn%3DJan+Nov%C3%A1k%26sn%3DEva+Dvo%C5%99%C3%A1kov%C3%A1%26lr%3D63&picture=http://www.app.example/app.png+&name=Jan+Nov%C3%A1k+and+Eva+Dvo%C5%99%C3%A1kov%C3%A1+they+match+at+63%25&description=Love+Box",
			"OpenURL http://twitter.com/home?status=+Jan+Nov%C3%A1k+and+Eva+Dvo%C5%99%C3%A1kov%C3%A1+they+match+at+63%25",
			"OpenURL http://www.app.example");
	}

	[Fact]
	public void EscapeQuits()
	{
		// Escape prints Quit and sets Application.quitting.
		string output = Play.Start("zenBox2D", RuntimePlatform.Android, "key Escape");
		Assert.Contains("Quit", output);
		Assert.True(Application.quitting);
	}
}
