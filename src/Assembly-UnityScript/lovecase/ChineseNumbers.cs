/*
 * Scores how well two people match from their names and date strings using digit sums. Each name
 * becomes one digit: its letters are scored, summed, and the total's decimal digits are summed
 * repeatedly. Dates are reduced the same way but use only their digit characters.
 * GetChineseCompatibility adds weights from GetPercentChinese, while GetEUCompatibility reads a
 * 9x9 table in both orders and keeps the larger value; both return a fraction, or 0 when either
 * name is empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ChineseNumbers : ScriptableObject
{
	/// <summary>
	/// Parallel strings: a character found in specialLetters is replaced by the character at the
	/// same index in normalLetters, so 'č' scores as 'c'.
	/// </summary>
	[NonSerialized]
	public static string specialLetters = "áäčďéěíĺľňóôöŕšťúůüýřžÁÄČĎÉĚÍĹĽŇÓÔÖŔŠŤÚŮÜÝŘŽ";

	[NonSerialized]
	public static string normalLetters = "aacdeeillnooorstuuuyrzAACDEEILLNOOORSTUUUYRZ";

	/// <summary>
	/// Nine rows of nine fractions, read by GetPercentEuropean as [first digit][second digit]. The
	/// values are stored as boxed floats inside UnityScript Arrays.
	/// </summary>
	[NonSerialized]
	public static UnityScript.Lang.Array compatibilityArray = new UnityScript.Lang.Array(new object[]
	{
		new UnityScript.Lang.Array(new object[]
		{
			0.61f,
			0.72f,
			0.83f,
			0.24f,
			0.55f,
			0.86f,
			0.57f,
			0.78f,
			0.19f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.69f,
			0.58f,
			0.27f,
			0.76f,
			0.75f,
			0.64f,
			0.93f,
			0.82f,
			0.21f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.71f,
			0.32f,
			0.63f,
			0.34f,
			0.65f,
			0.76f,
			0.27f,
			0.68f,
			0.79f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.29f,
			0.87f,
			0.36f,
			0.94f,
			0.24f,
			0.93f,
			0.12f,
			0.81f,
			0.1f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.61f,
			0.92f,
			0.53f,
			0.24f,
			0.65f,
			0.26f,
			0.77f,
			0.91f,
			0.59f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.93f,
			0.72f,
			0.71f,
			0.93f,
			0.21f,
			0.93f,
			0.52f,
			0.93f,
			0.61f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.42f,
			0.92f,
			0.21f,
			0.13f,
			0.74f,
			0.45f,
			0.27f,
			0.58f,
			0.91f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.73f,
			0.82f,
			0.55f,
			0.91f,
			0.92f,
			0.93f,
			0.56f,
			0.92f,
			0.53f
		}),
		new UnityScript.Lang.Array(new object[]
		{
			0.19f,
			0.38f,
			0.77f,
			0.16f,
			0.35f,
			0.54f,
			0.93f,
			0.42f,
			0.91f
		})
	});

	/// <summary>
	/// The check compares with string.Empty, so a null name passes through and then scores 0.
	/// Traced: "Ana" (1+5+1 = 7, weight 1.0) and "Bob" (2+6+2 = 10, reduced to 1, weight 0.1) give
	/// nameMatch 1.1. Dates "112" (4, weight -0.3) and "33" (6, weight -0.2) give dateMatch 0.5.
	/// Then (1.1+0.5)/2 = 0.8, and halving gives 0.4.
	/// </summary>
	public static float GetChineseCompatibility(string aName, string bName, string aDate, string bDate)
	{
		float result;
		if (aName == string.Empty)
		{
			result = 0f;
		}
		else
		{
			if (bName == string.Empty)
			{
				result = 0f;
			}
			else
			{
				float nameMatch = Mathf.Abs(ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromString(aName)) + ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromString(bName)));
				// Empty dates reduce to 0, which weighs 0, so without dates the name score is
				// still averaged with 0. Ana and Bob then give 1.1/2/2 = 0.275.
				float dateMatch = Mathf.Abs(ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromDate(aDate)) + ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromDate(bDate)));
				// Each weight lies in -0.3..1, so the absolute sum of a pair lies in 0..2. Halving
				// maps the average into 0..1, and the outer clamp keeps results for non-empty
				// names between 0.15 and 0.95.
				result = Mathf.Clamp(Mathf.Clamp((nameMatch + dateMatch) / 2f, 0f, 2f) / 2f, 0.15f, 0.95f);
			}
		}
		return result;
	}

	public static float GetEUCompatibility(string aName, string bName, string aDate, string bDate)
	{
		float result;
		if (aName == string.Empty)
		{
			result = 0f;
		}
		else
		{
			if (bName == string.Empty)
			{
				result = 0f;
			}
			else
			{
				// Reading both orders and keeping the maximum gives the same score whichever
				// person comes first. For Ana (7) and Bob (1), both cells hold 0.82.
				float nameMatch = Mathf.Max(ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromString(aName), (uint)ChineseNumbers.GetNumberFromString(bName)), ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromString(bName), (uint)ChineseNumbers.GetNumberFromString(aName)));
				float dateMatch = Mathf.Max(ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromDate(aDate), (uint)ChineseNumbers.GetNumberFromDate(bDate)), ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromDate(bDate), (uint)ChineseNumbers.GetNumberFromDate(aDate)));
				// Dates count only when both are non-empty; otherwise the name score stands alone.
				// Either way the result is rounded to two decimals.
				if (aDate != string.Empty)
				{
					if (bDate != string.Empty)
					{
						return Mathf.Round((nameMatch + dateMatch) / 2f * 100f) / 100f;
					}
				}
				result = Mathf.Round(nameMatch * 100f) / 100f;
			}
		}
		return result;
	}

	/// <summary>
	/// Sums every digit character, then reduces the total to one digit: "275" gives 14, then 5.
	/// Null or empty input gives 0.
	/// </summary>
	public static int GetNumberFromDate(string value)
	{
		return ChineseNumbers.CountFinalNumber(ChineseNumbers.SumDigits(value));
	}

	private static int SumDigits(string value)
	{
		int result;
		if (value == null)
		{
			result = 0;
		}
		else
		{
			if (value.Length == 0)
			{
				result = 0;
			}
			else
			{
				int length = value.Length;
				int index = 0;
				int sum = 0;
				while (index < length)
				{
					// Characters other than 0–9 add nothing, so separators and letters in a date
					// are ignored.
					string text = value[index].ToString().ToLower();
					if (text == "0")
					{
						sum += 0;
					}
					else
					{
						if (text == "1")
						{
							sum++;
						}
						else
						{
							if (text == "2")
							{
								sum += 2;
							}
							else
							{
								if (text == "3")
								{
									sum += 3;
								}
								else
								{
									if (text == "4")
									{
										sum += 4;
									}
									else
									{
										if (text == "5")
										{
											sum += 5;
										}
										else
										{
											if (text == "6")
											{
												sum += 6;
											}
											else
											{
												if (text == "7")
												{
													sum += 7;
												}
												else
												{
													if (text == "8")
													{
														sum += 8;
													}
													else
													{
														if (text == "9")
														{
															sum += 9;
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					index++;
				}
				result = sum;
			}
		}
		return result;
	}

	/// <summary>
	/// Each letter scores its alphabet position folded into 1–9: a–i score 1–9, j–r score 1–9 and
	/// s–z score 1–8. Accented letters listed in specialLetters score as their plain letter.
	/// Anything else, including spaces and digits, adds 0.
	/// </summary>
	public static int GetNumberFromString(string value)
	{
		int result;
		if (value == null)
		{
			result = 0;
		}
		else
		{
			if (value.Length == 0)
			{
				result = 0;
			}
			else
			{
				int length = value.Length;
				int index = 0;
				int sum = 0;
				while (index < length)
				{
					string text = value[index].ToString().ToLower();
					int special = ChineseNumbers.specialLetters.IndexOf(text);
					if (special != -1)
					{
						text = ChineseNumbers.normalLetters[special].ToString();
					}
					if (text == "a")
					{
						sum++;
					}
					else
					{
						if (text == "j")
						{
							sum++;
						}
						else
						{
							if (text == "s")
							{
								sum++;
							}
							else
							{
								if (text == "b")
								{
									sum += 2;
								}
								else
								{
									if (text == "k")
									{
										sum += 2;
									}
									else
									{
										if (text == "t")
										{
											sum += 2;
										}
										else
										{
											if (text == "c")
											{
												sum += 3;
											}
											else
											{
												if (text == "l")
												{
													sum += 3;
												}
												else
												{
													if (text == "u")
													{
														sum += 3;
													}
													else
													{
														if (text == "d")
														{
															sum += 4;
														}
														else
														{
															if (text == "m")
															{
																sum += 4;
															}
															else
															{
																if (text == "v")
																{
																	sum += 4;
																}
																else
																{
																	if (text == "e")
																	{
																		sum += 5;
																	}
																	else
																	{
																		if (text == "n")
																		{
																			sum += 5;
																		}
																		else
																		{
																			if (text == "w")
																			{
																				sum += 5;
																			}
																			else
																			{
																				if (text == "f")
																				{
																					sum += 6;
																				}
																				else
																				{
																					if (text == "o")
																					{
																						sum += 6;
																					}
																					else
																					{
																						if (text == "x")
																						{
																							sum += 6;
																						}
																						else
																						{
																							if (text == "g")
																							{
																								sum += 7;
																							}
																							else
																							{
																								if (text == "p")
																								{
																									sum += 7;
																								}
																								else
																								{
																									if (text == "y")
																									{
																										sum += 7;
																									}
																									else
																									{
																										if (text == "h")
																										{
																											sum += 8;
																										}
																										else
																										{
																											if (text == "q")
																											{
																												sum += 8;
																											}
																											else
																											{
																												if (text == "z")
																												{
																													sum += 8;
																												}
																												else
																												{
																													if (text == "i")
																													{
																														sum += 9;
																													}
																													else
																													{
																														if (text == "r")
																														{
																															sum += 9;
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					index++;
				}
				// Only the final total is reduced here, not each letter's score.
				result = ChineseNumbers.CountFinalNumber(sum);
			}
		}
		return result;
	}

	/// <summary>
	/// Replaces the number with the sum of its decimal digits until it is below 10. Example: 38
	/// becomes 11, then 2. Values 0 to 9 come back unchanged.
	/// </summary>
	public static int CountFinalNumber(int value)
	{
		int current = value;
		while (current >= 10)
		{
			string text = current.ToString();
			int sum = 0;
			for (int i = 0; i < text.Length; i++)
			{
				sum += UnityBuiltins.parseInt(text[i].ToString());
			}
			current = sum;
		}
		return current;
	}

	/// <summary>
	/// Maps one digit to a weight: 7 is highest at 1.0, followed by 9, 8, 3, 2 and 1, while 4, 5
	/// and 6 are negative. The value 0 and anything outside 1–9 give 0.
	/// </summary>
	private static float GetPercentChinese(int value)
	{
		float result = 0f;
		if (value == 0)
		{
			result = 0f;
		}
		else
		{
			if (value == 1)
			{
				result = 0.1f;
			}
			else
			{
				if (value == 2)
				{
					result = 0.4f;
				}
				else
				{
					if (value == 3)
					{
						result = 0.7f;
					}
					else
					{
						if (value == 7)
						{
							result = 1f;
						}
						else
						{
							if (value == 8)
							{
								result = 0.8f;
							}
							else
							{
								if (value == 9)
								{
									result = 0.9f;
								}
								else
								{
									if (value == 4)
									{
										result = -0.3f;
									}
									else
									{
										if (value == 5)
										{
											result = -0.1f;
										}
										else
										{
											if (value == 6)
											{
												result = -0.2f;
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Both indexes are clamped to 0–8 through a float clamp, so digit 9 reads the same row or
	/// column as 8. A 0 from empty or letterless input reads the first one. If the table or a row
	/// is missing, the result is 0.5.
	/// </summary>
	private static float GetPercentEuropean(uint valueA, uint valueB)
	{
		valueA = (uint)Mathf.Clamp(valueA, 0f, 8f);
		valueB = (uint)Mathf.Clamp(valueB, 0f, 8f);
		if (ChineseNumbers.compatibilityArray != null)
		{
			UnityScript.Lang.Array array = ChineseNumbers.compatibilityArray[(int)valueA] as UnityScript.Lang.Array;
			if (array != null)
			{
				// Unboxes the float stored as an object in the row.
				return (float)array[(int)valueB];
			}
		}
		return 0.5f;
	}
}
