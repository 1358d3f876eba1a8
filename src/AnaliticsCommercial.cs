/*
 * Chooses an analytics prefab by PianoTouchScript.version when Start runs (0 to 2 use their own
 * entry, any other value uses entry 1) and logs screen names to it.
 */
using UnityEngine;

public class AnaliticsCommercial : MonoBehaviour {

	public GoogleAnalyticsV3[] prefabs;


	GoogleAnalyticsV3 googleAnalytics;
		
	void Start() {

		int version = PianoTouchScript.version;

		switch(version){
		case 0: 
			googleAnalytics = prefabs[version]; 
			break;
		case 1: 
			googleAnalytics = prefabs[version]; 
			break;
		case 2: 
			googleAnalytics = prefabs[version]; 
			break;
		default:
			googleAnalytics = prefabs[1]; 
			break;
		}

		
	}

	public void logMessage(string message){
		// Messages sent before Start has assigned the prefab are dropped.
		if (googleAnalytics != null) {
			googleAnalytics.LogScreen(message);
		}
	}
}
