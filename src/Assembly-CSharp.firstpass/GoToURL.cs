/*
 * Opens the configured url on click; the default is empty.
 */
using UnityEngine;

[System.Serializable]
public class GoToURL : MonoBehaviour 
{
	public string url = string.Empty;
	
	public void OnClick()
	{
		Application.OpenURL(url);
	}
}
