/*
 * Builds a feed dialog link from the AppStatus share values, logs it and opens it.
 */
using UnityEngine;

[System.Serializable]
public class FacebookButton : MonoBehaviour 
{
	public void OnClick()
	{
		string str = "https://www.facebook.com/dialog/feed?app_id=" + AppStatus.APP_ID +
			"&link=" + AppStatus.getShareURL() + "&picture=" + AppStatus.APP_IMAGE + 
				"+&name=" + AppStatus.getShareMessage() + 
					"&description=" + WWW.EscapeURL(AppStatus.FB_DESCRIPTION) +
						"&redirect_uri=" + AppStatus.URL;
		
		Debug.Log(str);
		
		Application.OpenURL(str);
	}
}
