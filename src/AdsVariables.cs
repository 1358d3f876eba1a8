/*
 * Maps the game version, and for full-screen ads the loaded scene, to a banner or interstitial ad
 * unit id. BannerAd reads the banner id when it builds its request.
 */
using UnityEngine;

public class AdsVariables : MonoBehaviour
{
	private const string BANNER_ID_VER1 = "YOUR_BANNER_AD_UNIT_ID_1";
	private const string BANNER_ID_VER2 = "YOUR_BANNER_AD_UNIT_ID_4";
	private const string BANNER_ID_VER3 = "YOUR_BANNER_AD_UNIT_ID_3";

	private const string FULL_AD_ID_VER1 = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";
	private const string FULL_AD_ID_VER2 = "YOUR_INTERSTITIAL_AD_UNIT_ID_4";
	private const string FULL_AD_ID_VER3 = "YOUR_INTERSTITIAL_AD_UNIT_ID_3";


	private const string FULL_AD_SONGS_ID_VER1 = "YOUR_SONGS_INTERSTITIAL_AD_UNIT_ID_1";
	private const string FULL_AD_SONGS_ID_VER2 = "YOUR_SONGS_INTERSTITIAL_AD_UNIT_ID_2";
	private const string FULL_AD_SONGS_ID_VER3 = "YOUR_SONGS_INTERSTITIAL_AD_UNIT_ID_3";

	public static string GetBannerId()
	{
		// Versions 0, 1 and 2 select an id; any other version returns an empty string.
		switch(PianoTouchScript.version)
		{
		case 0:
			return BANNER_ID_VER1; 
		case 1:
			return BANNER_ID_VER2; 
		case 2:
			return BANNER_ID_VER3; 
		default:
			return string.Empty;
		}
	}

	public static string GetFullAdId()
	{
		// PianoScene and Comercial use the general interstitial ids; every other scene uses the
		// song interstitial ids.
		if (Application.loadedLevelName.Equals("PianoScene") ||
		    Application.loadedLevelName.Equals("Comercial"))
		{
			switch(PianoTouchScript.version)
			{
			case 0:
				return FULL_AD_ID_VER1;
			case 1:
				return FULL_AD_ID_VER2;
			case 2:
				return FULL_AD_ID_VER3;
			default:
				return string.Empty;
			}
		}
		else
		{
			switch(PianoTouchScript.version)
			{
			case 0:
				return FULL_AD_SONGS_ID_VER1;
			case 1:
				return FULL_AD_SONGS_ID_VER2;
			case 2:
				return FULL_AD_SONGS_ID_VER3;
			default:
				return string.Empty;
			}
		}
	}
}
