/*
 * Shows a top smart banner and full-screen interstitial ads, with ad unit ids chosen from the game
 * version read in Start. Start requests the banner once per app run and an interstitial. On
 * PlaySongsMenu it first shows the interstitial requested before, if it has loaded. Update shows the
 * banner every frame. In PianoScene with no song selected, Update shows the loaded interstitial and
 * requests a fresh one every INTERSTITIAL_TIME seconds. Each request replaces the stored ad object
 * and subscribes every event before loading, and each handler only logs.
 */
using UnityEngine;

using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{	
	private const float INTERSTITIAL_TIME = 200f; //3 minutes and 20 second

	private GoogleMobileAdsDemoScript instance;

	/// <summary>
	/// Static, so they survive scene loads: every instance shows the one banner, and the interstitial
	/// requested on one scene can be shown on the next.
	/// </summary>
	private static BannerView bannerView;
	private static InterstitialAd interstitial;

	/// <summary>
	/// Copied from PianoTouchScript.version in Start; only 1, 2 and 3 select an ad unit id, and any
	/// other value gives an empty id.
	/// </summary>
	private int version;

	private bool requested;
	public static bool canShow = false;

	/// <summary>
	/// Static, so it survives scene loads: only the first instance started in an app run requests a
	/// banner.
	/// </summary>
	private static bool isBannerSet;
	
	/// <summary>
	/// Seconds since Start or since the last timed interstitial, grown by frame time in Update.
	/// </summary>
	private float timer;
	// Use this for initialization
	void Start ()
	{
		timer = 0;

		// Must be read before any request, because both request methods switch on it.
		version = PianoTouchScript.version;

		// Shows the interstitial requested on an earlier scene; loading completes later than a
		// request, so one requested here could not be shown yet.
		if (Application.loadedLevelName.Equals("PlaySongsMenu"))
		{
			ShowInterstitial();
		}

		// Runs on every scene and replaces the interstitial object, so a loaded ad can be ready
		// for a later ShowInterstitial.
		RequestInterstitial ();
		
		if (!isBannerSet)
		{
			RequestBanner ();
			isBannerSet = true;
		}
	}

	void Update()
	{
		ShowBanner ();
		timer += Time.deltaTime;

		// All three must hold: no song selected (id -1), at least 200 s elapsed, and PianoScene
		// loaded. The timer resets only here, so after 250 s spent elsewhere the ad fires on the
		// first qualifying frame.
		if (SongVariables.currentSongId == -1 && timer >= INTERSTITIAL_TIME && Application.loadedLevelName.Equals("PianoScene"))
		{
			ShowInterstitial ();
			RequestInterstitial ();
			timer = 0;
		}
	}

	private void ShowBanner ()
	{
		bannerView.Show ();
	}

	/// Request Banners from the Google Mobile Ads Unified Platform

	private void RequestBanner()
	{
		var ver1_Id = "YOUR_BANNER_AD_UNIT_ID_1";

		var ver2_Id = "YOUR_BANNER_AD_UNIT_ID_2";

		var ver3_Id = "YOUR_BANNER_AD_UNIT_ID_3";

		string usedId = string.Empty;
		// Version 1, 2 or 3 picks the matching id; any other version leaves the id empty.
		switch(version)
		{
		case 1:
			usedId = ver1_Id;
			break;
			
		case 2:
			usedId = ver2_Id;
			break;
			
		case 3:
			usedId = ver3_Id;
			break;
			
		default:
			usedId = string.Empty;
			break;
		}
		// Create a smart banner at the top of the screen.
		bannerView = new BannerView(usedId, AdSize.SmartBanner, AdPosition.Top);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}

	private void RequestInterstitial()
	{
		var ver1_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID_1";

		var ver2_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID_2";

		var ver3_Id = "YOUR_INTERSTITIAL_AD_UNIT_ID_3";


		string usedId = string.Empty;
		// Same version-to-id mapping as RequestBanner, using interstitial ids.
		switch(version)
		{
		case 1:
			usedId = ver1_Id;
			break;

		case 2:
			usedId = ver2_Id;
			break;

		case 3:
			usedId = ver3_Id;
			break;

		default:
			usedId = string.Empty;
			break;
		}

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(usedId);
		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}
	
	/// Creates an Google Mobile Ads Unified AdRequest.
	/// The Google Mobile Ads Unified AdRequest.
	private AdRequest createAdRequest()
	{
		// Every request carries the same targeting: keyword, gender, birthday, not child-directed,
		// and one extra named color_bg.
		return new AdRequest.Builder()
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	/// Opens the interstitial ad if its loaded.
	private void ShowInterstitial()
	{
		// Show is called only when IsLoaded is true; nothing is queued otherwise, so a later call
		// must try again.
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			MonoBehaviour.print("Interstitial is not ready yet.");
		}
	}
	
	#region Banner callback handlers
	
	/// Called when an ad request has successfully loaded.
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		// These handlers and those below only log; no ad flow depends on them.
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	/// Called when an ad request failed to load.
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	
	/// Called when an ad is shown.
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	/// Called when an ad is closed.
	private void HandleAdClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}

	/// Called when an ad is closed.
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	/// Called when the ad click caused the user to leave the application.
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	/// Called when an ad request has successfully loaded.
	public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLoaded event received.");
	}
	
	/// Called when an ad request failed to load.
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	/// Called when an ad is shown.
	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialOpened event received");
	}
	
	/// Called when the ad is closed.
	void HandleInterstitialClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosing event received");
	}

	/// Called when the ad is closed.
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}
	
	/// Called when the ad click caused the user to leave the application.
	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
