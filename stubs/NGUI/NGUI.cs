// Replacement for NGUI (an asset-store UI plug-in), written from the calls in src/: labels, sprites and the
// selected object. Touches are the host's: it sends OnPress(true), selects, OnPress(false), OnClick.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public Color color = Color.white;
	public bool supportEncoding = true;
	public bool showLastPasswordChar;
	public bool multiLine = true;
}

public class UISprite : MonoBehaviour
{
	public Color color = Color.white;
}

public class UICamera : MonoBehaviour
{
	static GameObject mSelected;

	// Sends OnSelect(false) to the object selected before and OnSelect(true) to the new one.
	public static GameObject selectedObject
	{
		get { return mSelected; }
		set
		{
			if (mSelected == value) return;
			GameObject before = mSelected;
			mSelected = value;
			if (before != null) Scene.Message(before, "OnSelect", false, SendMessageOptions.DontRequireReceiver);
			if (value != null) Scene.Message(value, "OnSelect", true, SendMessageOptions.DontRequireReceiver);
		}
	}
}
