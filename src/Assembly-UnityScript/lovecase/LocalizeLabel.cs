/*
 * Once at Start, sets a tk2d label's text to the localized string for key and commits it.
 */
using System;
using UnityEngine;
[Serializable]
public class LocalizeLabel : MonoBehaviour
{
	public tk2dTextMesh label;

	public string key;

	public LocalizeLabel()
	{
		this.key = string.Empty;
	}

	public void Start()
	{
		if (this.label != null)
		{
			this.label.text = Language.Get(this.key);
			this.label.Commit();
		}
	}
}
