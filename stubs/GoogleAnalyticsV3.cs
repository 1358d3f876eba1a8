// Stand-in for the GoogleAnalyticsV3 plugin (an analytics service): logging a screen writes one
// console line instead of sending a hit.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void LogScreen(string title)
	{
		Debug.Log("Analytics: screen " + title);
	}
}
