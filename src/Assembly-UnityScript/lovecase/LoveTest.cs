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
		GUILayout.BeginHorizontal(new GUILayoutOption[0]);
		GUILayout.Space(100f);
		GUILayout.BeginVertical(new GUILayoutOption[0]);
		GUILayout.Space(10f);
		GUILayout.Label("Name and Surname:", new GUILayoutOption[0]);
		GUILayout.Space(10f);
		this.firstName = GUILayout.TextField(this.firstName, new GUILayoutOption[0]);
		GUILayout.Space(10f);
		this.secondName = GUILayout.TextField(this.secondName, new GUILayoutOption[0]);
		GUILayout.Space(10f);
		GUILayout.Label("Date of Birth:", new GUILayoutOption[0]);
		GUILayout.Space(10f);
		this.firstDate = GUILayout.TextField(this.firstDate, new GUILayoutOption[0]);
		GUILayout.Space(10f);
		this.secondDate = GUILayout.TextField(this.secondDate, new GUILayoutOption[0]);
		GUILayout.Space(10f);
		float num = ChineseNumbers.GetChineseCompatibility(this.firstName, this.secondName, this.firstDate, this.secondDate) * 100f;
		GUILayout.Label("chinese result: " + num.ToString("G7") + "%", new GUILayoutOption[0]);
		float num2 = ChineseNumbers.GetEUCompatibility(this.firstName, this.secondName, this.firstDate, this.secondDate) * 100f;
		GUILayout.Label("european result: " + num2.ToString("G7") + "%", new GUILayoutOption[0]);
		GUILayout.EndVertical();
		GUILayout.EndHorizontal();
		if (GUILayout.Button("Reset", new GUILayoutOption[0]))
		{
			this.firstName = (this.secondName = (this.firstDate = (this.secondDate = string.Empty)));
		}
	}
}
