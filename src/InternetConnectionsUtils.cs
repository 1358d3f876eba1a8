using System;
using System.Collections;
using UnityEngine;

/*
 * Used in check internet connections.
 * */
public class InternetConnectionsUtils : MonoBehaviour
{
	public static bool isInternet = false;

	/// <summary>
	/// The address asked, an Inspector setting.
	/// </summary>
	public string address = "http://google.com";

	private IEnumerator checkInternetConnection (Action<bool> action)
	{
		WWW www = new WWW (address);
		yield return www;
		if (www.error != null) {
			action (false);
		} else {
			action (true);
		}
	}

	void Start ()
	{
		StartCoroutine (checkInternetConnection ((isConnected) => {
			if (isConnected) {
				isInternet = true;
			}
		}));
	}
}
