/*
 * Clicking sets AppStatus.LoveResult to a fixed 0.9.
 */
using UnityEngine;

[System.Serializable]
public class CheatButton : MonoBehaviour 
{
	public void OnClick()
	{
		AppStatus.LoveResult = 0.9f;
	}
}
