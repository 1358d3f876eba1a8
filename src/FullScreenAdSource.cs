using System;
using GoogleMobileAds.Api;
using UnityEngine;
public class FullScreenAdSource : MonoBehaviour, IFullScreenAdSource
{
	private const float INTERSTITIAL_TIME = 160f;

	private InterstitialAd interstitial;

	private TimeSpan timerMainScreen;

	private DateTime begin ;
	private DateTime end ;

	//PATTERN SINGLETON  
	private static FullScreenAdSource INSTANCE;
	private FullScreenAdSource ()
	{
		begin = DateTime.Now.AddSeconds (-100);
	}

	//This is to prevent RequestInterstitial Multiple request
	private static bool wasRequest = false;

	/** 
     * Creates Instance of 
     * FullScreenAddSource class.
     * */
	public static  FullScreenAdSource Instance ()
	{
		if (INSTANCE == null) {
			GameObject obj = new GameObject ();
			INSTANCE = obj.AddComponent<FullScreenAdSource> ();

			DontDestroyOnLoad (INSTANCE);
		}
		return INSTANCE;
	}

	/** 
	 * Request interstitial 
	 * to load.
     * */
	public void RequestInterstitial ()
	{
		
		if (!wasRequest) {
			wasRequest = true;
			RequestInterstitial (true);
		}

	}

	/** 
	 * Request interstitial 
	 * to load.
     * */
	private void RequestInterstitial (bool isRequest)
	{
		string adId = AdsVariables.GetFullAdId ();

		interstitial = new InterstitialAd (adId);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		interstitial.LoadAd (createAdRequest ());
	}

	/** 
	 * Wrapper for AdRequest creator. 
	 * */
	private AdRequest createAdRequest ()
	{
		return new AdRequest.Builder ()
			.AddKeyword ("game")
			.SetGender (Gender.Male)
			.SetBirthday (new DateTime (1985, 1, 1))
			.TagForChildDirectedTreatment (false)
			.AddExtra ("color_bg", "9B30FF")
			.Build ();

	}

	/** 
	 * Checks if ad's loaded and 
	 * shows them. Else just prints 
	 * Ad hasn't been loaded yet.
	 * */
	public void ShowInterstitial ()
	{
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			wasRequest = false;



		} else {
			print ("Interstitial is not ready yet.");
		}
	}

	public bool IsInterstitialLoaded ()
	{
		return interstitial.IsLoaded ();
	}

	/** 
	 * Use for time management. Inner timer 
	 * for loaded logic on main screen.
	 * */
	public void ShowCommercialBreakInRightTime ()
	{
		end = DateTime.Now;
		timerMainScreen = (end - begin);
		if (timerMainScreen.TotalSeconds >= INTERSTITIAL_TIME) {
			Application.LoadLevel ("Comercial");
			begin = DateTime.Now;
		}
	}

	/** 
	 * Use for time management. Inner timer 
	 * for loaded logic on main screen.
	 * */
	public void ResetTime ()
	{
		begin = DateTime.Now;
	}

	#region Handle Interstitial Event
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		print ("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print ("HandleInterstitialFailedToLoad event received with message: "
		+ args.Message);
		// No ad is on its way any more, so the next RequestInterstitial asks again.
		wasRequest = false;
	}

	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print ("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		print ("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		print ("HandleInterstitialClosed event received");
	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print ("HandleInterstitialLeftApplication event received");
	}

	#endregion

}
