/*
 * Receives drag events, but its OnDrag handler has an empty body.
 */
using UnityEngine;

[System.Serializable]
public class SandTouch : MonoBehaviour 
{
	public GameObject particles;
	
	public void OnDrag()
	{
	}
}
