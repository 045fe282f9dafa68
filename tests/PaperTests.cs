/*
 * Plays the zenBox2D level to check how tapping the Name and Date labels and typing fills the
 * first person's UserData and then the second's. It also checks the hints the labels show when
 * empty, on a phone and on a desktop. Submitting the paper moves the box through its animations.
 */
using UnityEngine;
using Xunit;

// The names and dates on the paper, and submitting it.
public class PaperTests
{
	[Fact]
	public void OnAPhoneTheKeyboardFillsTheFirstPersonThenTheSecond()
	{
		Play.Start("zenBox2D", RuntimePlatform.Android, "tap Name");
		// On a phone, tapping a label shows an underscore and opens the keyboard.
		Assert.Contains("Name=\"_\"", Play.Screen());
		Assert.NotNull(iPhoneKeyboard.current);
		// The characters typed after the date never reach UserData or the label; only 1.12.1990 is
		// kept.
		Play.Then("type Jan Novák", "tap Date", "type 1.12.1990xx99");
		UserData first = Play.Find<UserData>("FirstUser");
		Assert.Equal("Jan Novák", first.userName);
		Assert.Equal("1.12.1990", first.userDate);
		Assert.Contains("Name=\"Jan Novák\" Date=\"1.12.1990\"", Play.Screen());

		Play.Then("tap Paper");
		// After the first person is submitted, the labels go back to their phone hints in the hint
		// colour.
		Assert.Contains("Name=\"Name and surname\" Date=\"Date of birth\"", Play.Screen());
		Assert.Equal(new Color(0.74f, 0.01f, 0.55f, 0.5f), Play.Find<UILabel>("Name").color);
	}

	[Fact]
	public void OnADesktopTheLabelKeepsTheUserDataInStep()
	{
		Play.Start("zenBox2D", RuntimePlatform.LinuxPlayer, "tap Name", "type Jan", "tap Date", "type 1.2.1990x");
		UserData first = Play.Find<UserData>("FirstUser");
		Assert.Equal("Jan", first.userName);
		Assert.Equal("1.2.1990", first.userDate);
		Assert.Contains("Date=\"1.2.1990\"", Play.Screen());

		// Typing nothing empties userDate, and the label shows the desktop hint, which differs
		// from the phone's.
		Play.Then("type");
		Assert.Equal(string.Empty, first.userDate);
		Assert.Contains("Date=\"Datum Narození\"", Play.Screen());
		Play.Then("tap Paper");
		Assert.Contains("Name=\"Jméno,Příjmení\"", Play.Screen());
	}

	[Fact]
	public void SubmittingShakesFlipsThenComputesAndOpensTheBox()
	{
		// Submitting an empty paper only shakes the box; it does not flip.
		string output = Play.Start("zenBox2D", RuntimePlatform.Android, "tap Paper");
		Assert.Contains("Animation.Play Box PaperShake", output);
		Assert.DoesNotContain("PaperFlip", output);

		// The first five commands fill and submit the first person: the paper flips, and
		// FirstUserInput turns false, so the next typing goes to the second person.
		output = Play.Then(Play.Couple[..5]);
		Assert.Contains("Animation.Play Box PaperFlip", output);
		Assert.False(AppStatus.FirstUserInput);

		// The second submit opens the box, stores the European score 0.63, and sets FirstUserInput
		// back to true.
		output = Play.Then(Play.Couple[5..]);
		Assert.Contains("Animation.Play Box BoxOpen", output);
		Assert.Equal(0.63f, AppStatus.LoveResult);
		Assert.True(AppStatus.FirstUserInput);
		Assert.Contains("Name=\"Jan Novák\" Date=\"3.5.2000\"", Play.Screen());
	}

	[Fact]
	public void TheTextsComeFromLanguage()
	{
		string output = Play.Start("zenBox2D", RuntimePlatform.Android, Play.Couple);
		Assert.Contains("Caption=\"they match at\"", output);
		Assert.Contains("Name=\"Name and surname\" Date=\"Date of birth\"", output);
		output = Play.Then("tap Twitter");
		// The tweet puts both names and the percent into the URL in encoded form, with spaces as
		// plus signs.
		Assert.Contains("Jan+Nov%C3%A1k+and+Eva+Dvo%C5%99%C3%A1kov%C3%A1+they+match+at+63%25+http://www.app.example/", output);
	}

	[Fact]
	public void PaperNameCopiesTheNameLabel()
	{
		// The wait lets PaperName pick up both the text and the colour of the Name label.
		Play.Start("zenBox2D", RuntimePlatform.Android, "tap Name", "type Jan", "wait 0.1");
		Assert.Contains("PaperName=\"Jan\"", Play.Screen());
		Assert.Equal(Play.Find<UILabel>("Name").color, Play.Find<tk2dTextMesh>("PaperName").color);
	}
}
