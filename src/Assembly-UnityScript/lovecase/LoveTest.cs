/*
 * An immediate-mode GUI form for trying the scoring. Two name fields and two date fields feed both
 * ChineseNumbers scores, which are shown as percentages, and Reset clears all four fields.
 */
using System;
using UnityEngine;
[Serializable]
public class LoveTest : MonoBehaviour
{
	private string firstName;

	private string secondName;

	private string firstDate;

	private string secondDate;

	public LoveTest()
	{
		this.firstName = string.Empty;
		this.secondName = string.Empty;
		this.firstDate = string.Empty;
		this.secondDate = string.Empty;
	}

	public void OnGUI()
	{
		GUILayout.BeginHorizontal();
		GUILayout.Space(100f);
		GUILayout.BeginVertical();
		GUILayout.Space(10f);
		GUILayout.Label("Name and Surname:");
		GUILayout.Space(10f);
		this.firstName = GUILayout.TextField(this.firstName);
		GUILayout.Space(10f);
		this.secondName = GUILayout.TextField(this.secondName);
		GUILayout.Space(10f);
		GUILayout.Label("Date of Birth:");
		GUILayout.Space(10f);
		this.firstDate = GUILayout.TextField(this.firstDate);
		GUILayout.Space(10f);
		this.secondDate = GUILayout.TextField(this.secondDate);
		GUILayout.Space(10f);
		// Both scores are recomputed on every OnGUI call, which Unity makes several times per
		// frame for layout and repaint events. The results therefore update as the user types.
		float chinesePercent = ChineseNumbers.GetChineseCompatibility(this.firstName, this.secondName, this.firstDate, this.secondDate) * 100f;
		GUILayout.Label("chinese result: " + chinesePercent.ToString("G7") + "%");
		float europeanPercent = ChineseNumbers.GetEUCompatibility(this.firstName, this.secondName, this.firstDate, this.secondDate) * 100f;
		GUILayout.Label("european result: " + europeanPercent.ToString("G7") + "%");
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		// The button sits after both groups close, so it lays out below the form.
		if (GUILayout.Button("Reset"))
		{
			this.firstName = this.secondName = this.firstDate = this.secondDate = string.Empty;
		}
	}
}
