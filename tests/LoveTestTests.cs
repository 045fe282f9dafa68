/*
 * Drives the LoveTest level through its four text fields: 40% and 63% are the Chinese and European
 * scores of this couple, and Reset sets both back to 0%.
 */
using UnityEngine;
using Xunit;

// The LoveTest screen.
public class LoveTestTests
{
	[Fact]
	public void FourFieldsGiveBothResultsAndResetEmptiesThem()
	{
		Play.Start("LoveTest", RuntimePlatform.Android, "field 1 Jan Novák", "field 2 Eva Dvořáková", "field 3 3.5.2000", "field 4 4.4.2000");
		Assert.Contains("\"chinese result: 40%\" \"european result: 63%\"", Play.Screen());
		Play.Then("tap Reset");
		Assert.Contains("\"chinese result: 0%\" \"european result: 0%\"", Play.Screen());
	}
}
