using System;
using System.Collections;
using UnityEngine;

/*
 * Used in check internet connections.
 * */
public class InternetConnectionsUtils : MonoBehaviour
{
	public static bool isInternet = false;

	private IEnumerator checkInternetConnection (Action<bool> action)
	{
		WWW www = new WWW ("http://google.com");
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
