using UnityEngine;

public class FullScreenAd : MonoBehaviour
{
	static IFullScreenAdSource source;
	private FullScreenAd ()
	{

	}
	/** 
     * Creates Instance of 
     * Supporting class,
     * */
	private static void Init ()
	{
		source = FullScreenAdSource.Instance(); 
	}

	/** 
	 * Wrapper for check loading 
	 * time for FullScreen Ad.
	 * */
	public static bool IsInterstitialLoaded ()
	{
		if (source == null) {
			Init ();
		}
		source.RequestInterstitial ();
		return source.IsInterstitialLoaded ();
	}

	/** 
	 * Wrapper for main method. 
	 * Used for check time in main screen
	 * */
	public static void ShowCommercialBreakInRightTime ()
	{
		if (source == null) {
			Init ();
		}
		source.ShowCommercialBreakInRightTime ();
	}

	/** 
	 * Request load 
	 * Full Ad for menu/records 
	 * Button show 
	 * Check if ad is loaded 
	 * and show.* 
	 * */
	public static void ShowAd ()
	{
		if (source == null) {
			Init ();
		}
		source.RequestInterstitial ();
		source.ShowInterstitial ();

	}

}
