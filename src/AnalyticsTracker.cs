/*
 * At Start, stores prefabs[PianoTouchScript.version] for versions 0 to 3 and prefabs[1] for any
 * other value, so the array must cover that index.
 */
using UnityEngine;

public class AnalyticsTracker : MonoBehaviour {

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
		case 3: 
			googleAnalytics = prefabs[version]; 
			break;
		default:
			googleAnalytics = prefabs[1]; 
			break;
		}


	}

}
