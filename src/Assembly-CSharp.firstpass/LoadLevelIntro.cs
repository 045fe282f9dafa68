/*
 * Starts loading the "zenBox2D" scene asynchronously as soon as this object starts.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelIntro : MonoBehaviour {
	
	public void Start()
	{
		Application.LoadLevelAsync("zenBox2D");
	}
}
