/*
 * Builds a status update link from the share message, the app URL and an escaped tag string, logs
 * it and opens it.
 */
using UnityEngine;

[System.Serializable]
public class TwitterButton : MonoBehaviour 
{
	public void OnClick()
	{
		string str = "http://twitter.com/home?status=" +
			"+" + AppStatus.getShareMessage() +
				"+" + AppStatus.URL + "/" +
					"+" + WWW.EscapeURL("@brarelia #love");
		
		Debug.Log(str);
		
		Application.OpenURL(str);
	}
}
