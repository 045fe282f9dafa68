/*
 * Holds one person's name and date. AppStatus uses userName in its share strings.
 */
using System;
using UnityEngine;
[Serializable]
public class UserData : MonoBehaviour
{
	public string userName;

	public string userDate;

	public UserData()
	{
		this.userName = string.Empty;
		this.userDate = string.Empty;
	}

	public void Update()
	{
	}
}
