/*
 * Each frame copies a UILabel's text and colour onto a tk2d text mesh and commits it. Both
 * references must be set.
 */
using System;
using UnityEngine;
[Serializable]
public class CopyLabelText : MonoBehaviour
{
	public UILabel source;

	public tk2dTextMesh output;

	public string key;

	public CopyLabelText()
	{
		this.key = string.Empty;
	}

	public void Update()
	{
		if (this.source != null)
		{
			if (this.output != null)
			{
				this.output.text = this.source.text;
				this.output.color = this.source.color;
				this.output.Commit();
			}
		}
	}
}
