using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class ChineseNumbers : ScriptableObject
{
	[NonSerialized]
	public static string specialLetters = "áäčďéěíĺľňóôöŕšťúůüýřžÁÄČĎÉĚÍĹĽŇÓÔÖŔŠŤÚŮÜÝŘŽ";

	[NonSerialized]
	public static string normallLetters = "aacdeeillnooorstuuuyrzAACDEEILLNOOORSTUUUYRZ";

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
				float num = Mathf.Abs(ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromString(aName)) + ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromString(bName)));
				float num2 = Mathf.Abs(ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromDate(aDate)) + ChineseNumbers.GetPercentChinese(ChineseNumbers.GetNumberFromDate(bDate)));
				result = Mathf.Clamp(Mathf.Clamp((num + num2) / 2f, 0f, 2f) / 2f, 0.15f, 0.95f);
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
				float num = Mathf.Max(ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromString(aName), (uint)ChineseNumbers.GetNumberFromString(bName)), ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromString(bName), (uint)ChineseNumbers.GetNumberFromString(aName)));
				float num2 = Mathf.Max(ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromDate(aDate), (uint)ChineseNumbers.GetNumberFromDate(bDate)), ChineseNumbers.GetPercentEuropean((uint)ChineseNumbers.GetNumberFromDate(bDate), (uint)ChineseNumbers.GetNumberFromDate(aDate)));
				if (aDate != string.Empty)
				{
					if (bDate != string.Empty)
					{
						result = Mathf.Round((num + num2) / 2f * 100f) / 100f;
						return result;
					}
				}
				result = Mathf.Round(num * 100f) / 100f;
			}
		}
		return result;
	}

	public static int GetNumberFromDate(string value)
	{
		return ChineseNumbers.CountFinalNumber(ChineseNumbers.FilterString(value));
	}

	private static int FilterString(string value)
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
				uint length = (uint)value.Length;
				uint num = 0u;
				string text = null;
				int num2 = 0;
				num = 0u;
				while ((ulong)num < (ulong)length)
				{
					text = value[(int)num].ToString().ToLower();
					string text2 = text;
					if (text2 == "0")
					{
						num2 += 0;
					}
					else
					{
						if (text2 == "1")
						{
							num2++;
						}
						else
						{
							if (text2 == "2")
							{
								num2 += 2;
							}
							else
							{
								if (text2 == "3")
								{
									num2 += 3;
								}
								else
								{
									if (text2 == "4")
									{
										num2 += 4;
									}
									else
									{
										if (text2 == "5")
										{
											num2 += 5;
										}
										else
										{
											if (text2 == "6")
											{
												num2 += 6;
											}
											else
											{
												if (text2 == "7")
												{
													num2 += 7;
												}
												else
												{
													if (text2 == "8")
													{
														num2 += 8;
													}
													else
													{
														if (text2 == "9")
														{
															num2 += 9;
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
					num += 1u;
				}
				result = num2;
			}
		}
		return result;
	}

	public static int GetNumberFromString(string value)
	{
		int num = 0;
		int result;
		if (value == null)
		{
			result = (int)num;
		}
		else
		{
			if (value.Length == 0)
			{
				result = (int)num;
			}
			else
			{
				uint length = (uint)value.Length;
				uint num2 = 0u;
				int num3 = 0;
				string text = null;
				num2 = 0u;
				while ((ulong)num2 < (ulong)length)
				{
					text = value[(int)num2].ToString().ToLower();
					int num4 = ChineseNumbers.specialLetters.IndexOf(text);
					if (num4 != -1)
					{
						text = ChineseNumbers.normallLetters[num4].ToString();
					}
					string text2 = text;
					if (text2 == "a")
					{
						num3++;
					}
					else
					{
						if (text2 == "j")
						{
							num3++;
						}
						else
						{
							if (text2 == "s")
							{
								num3++;
							}
							else
							{
								if (text2 == "b")
								{
									num3 += 2;
								}
								else
								{
									if (text2 == "k")
									{
										num3 += 2;
									}
									else
									{
										if (text2 == "t")
										{
											num3 += 2;
										}
										else
										{
											if (text2 == "c")
											{
												num3 += 3;
											}
											else
											{
												if (text2 == "l")
												{
													num3 += 3;
												}
												else
												{
													if (text2 == "u")
													{
														num3 += 3;
													}
													else
													{
														if (text2 == "d")
														{
															num3 += 4;
														}
														else
														{
															if (text2 == "m")
															{
																num3 += 4;
															}
															else
															{
																if (text2 == "v")
																{
																	num3 += 4;
																}
																else
																{
																	if (text2 == "e")
																	{
																		num3 += 5;
																	}
																	else
																	{
																		if (text2 == "n")
																		{
																			num3 += 5;
																		}
																		else
																		{
																			if (text2 == "w")
																			{
																				num3 += 5;
																			}
																			else
																			{
																				if (text2 == "f")
																				{
																					num3 += 6;
																				}
																				else
																				{
																					if (text2 == "o")
																					{
																						num3 += 6;
																					}
																					else
																					{
																						if (text2 == "x")
																						{
																							num3 += 6;
																						}
																						else
																						{
																							if (text2 == "g")
																							{
																								num3 += 7;
																							}
																							else
																							{
																								if (text2 == "p")
																								{
																									num3 += 7;
																								}
																								else
																								{
																									if (text2 == "y")
																									{
																										num3 += 7;
																									}
																									else
																									{
																										if (text2 == "h")
																										{
																											num3 += 8;
																										}
																										else
																										{
																											if (text2 == "q")
																											{
																												num3 += 8;
																											}
																											else
																											{
																												if (text2 == "z")
																												{
																													num3 += 8;
																												}
																												else
																												{
																													if (text2 == "i")
																													{
																														num3 += 9;
																													}
																													else
																													{
																														if (text2 == "r")
																														{
																															num3 += 9;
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
					num2 += 1u;
				}
				result = ChineseNumbers.CountFinalNumber(num3);
			}
		}
		return result;
	}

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

	private static float GetPercentChinese(int value)
	{
		float result = 0f;
		int num = value;
		if (num == 0)
		{
			result = 0f;
		}
		else
		{
			if (num == 1)
			{
				result = 0.1f;
			}
			else
			{
				if (num == 2)
				{
					result = 0.4f;
				}
				else
				{
					if (num == 3)
					{
						result = 0.7f;
					}
					else
					{
						if (num == 7)
						{
							result = 1f;
						}
						else
						{
							if (num == 8)
							{
								result = 0.8f;
							}
							else
							{
								if (num == 9)
								{
									result = 0.9f;
								}
								else
								{
									if (num == 4)
									{
										result = -0.3f;
									}
									else
									{
										if (num == 5)
										{
											result = -0.1f;
										}
										else
										{
											if (num == 6)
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

	private static float GetPercentEuropean(uint valueA, uint valueB)
	{
		valueA = (uint)Mathf.Clamp((float)valueA, 0f, 8f);
		valueB = (uint)Mathf.Clamp((float)valueB, 0f, 8f);
		float result;
		if (ChineseNumbers.compatibilityArray != null)
		{
			UnityScript.Lang.Array array = ChineseNumbers.compatibilityArray[(int)valueA] as UnityScript.Lang.Array;
			if (array != null)
			{
				result = (float)array[(int)valueB];
				return result;
			}
		}
		result = 0.5f;
		return result;
	}
}
