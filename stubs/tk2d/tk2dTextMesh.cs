// Replacement for 2D Toolkit's text mesh (an asset-store plug-in), written from the calls in src/.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;

	// Host: what the mesh shows, which changes at Commit.
	public string shown { get; private set; } = string.Empty;

	public void Commit() { shown = text; }
}
