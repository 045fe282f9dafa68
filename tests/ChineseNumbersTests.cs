/*
 * Checks the European and Chinese compatibility scores that ChineseNumbers computes from two names
 * and two dates, against values worked out by hand above. The European score averages the better
 * table cell for the names with the one for the dates. The Chinese score adds the percents per
 * number and halves twice.
 */
using Xunit;

// Worked by hand from the table: "Jan Novák" = 1+1+5 + 5+6+4+1+2 = 25 -> 7; "Eva Dvořáková" = 47 -> 11 -> 2;
// "3.5.2000" and "4.4.2000" = 10 -> 1.
public class ChineseNumbersTests
{
	[Fact]
	public void EuropeanTakesTheBetterCellForNamesAndForDates()
	{
		// Names: row 7 col 2 = 0.55, row 2 col 7 = 0.68; dates: row 1 col 1 = 0.58; (0.68 + 0.58) / 2.
		Assert.Equal(0.63f, ChineseNumbers.GetEUCompatibility("Jan Novák", "Eva Dvořáková", "3.5.2000", "4.4.2000"));
	}

	[Fact]
	public void ChineseAddsThePercentsOfNamesAndDates()
	{
		// Names: 7 -> 1.0, 2 -> 0.4; dates: 1 -> 0.1 twice; ((1.4 + 0.2) / 2) / 2.
		Assert.Equal(0.4f, ChineseNumbers.GetChineseCompatibility("Jan Novák", "Eva Dvořáková", "3.5.2000", "4.4.2000"), 5);
	}

	[Fact]
	public void WithoutDatesOnlyTheNamesCount()
	{
		// With both dates empty the European score is the names' better cell alone (0.68), not
		// averaged. The Chinese one still halves twice: (1.0 + 0.4) / 2 / 2 = 0.35.
		Assert.Equal(0.68f, ChineseNumbers.GetEUCompatibility("Jan Novák", "Eva Dvořáková", "", ""));
		Assert.Equal(0.35f, ChineseNumbers.GetChineseCompatibility("Jan Novák", "Eva Dvořáková", "", ""), 5);
	}

	[Fact]
	public void AnEmptyNameGivesZero()
	{
		// An empty name in either position gives zero for both scores, even with both dates given.
		Assert.Equal(0f, ChineseNumbers.GetEUCompatibility("", "Eva", "3.5.2000", "4.4.2000"));
		Assert.Equal(0f, ChineseNumbers.GetChineseCompatibility("Jan", "", "3.5.2000", "4.4.2000"));
	}
}
