/*
 * Requests a top smart banner once per app run, taking the ad unit id from AdsVariables, and shows
 * it every frame. The request subscribes all banner events before loading, and each handler only
 * logs. The interstitial field is never assigned.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class BannerAd  : MonoBehaviour
{	
	private InterstitialAd interstitial;
	/// <summary>
	/// Static, so they survive scene loads; only the first BannerAd started in an app run sends a
	/// request, and every BannerAd shows that banner.
	/// </summary>
	private static BannerView bannerView;
	private static bool isBannerSet = false;

	void Start()
	{
		if (!isBannerSet)
		{
			Debug.Log ("start banner ad");
			RequestBanner();
			isBannerSet = true;
		} 
	}
	
	void Update()
	{
		// Calls Show every frame, on the banner requested once per app run.
		ShowBanner();
	}

	private void ShowBanner ()
	{
		bannerView.Show ();
	}
	
	/// Request Banners from the Google Mobile Ads Unified Platform
	private void RequestBanner()
	{
		// Returns an empty id for versions other than 0, 1 and 2.
		string usedId = AdsVariables.GetBannerId();
		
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
	
	/// Creates an Google Mobile Ads Unified AdRequest.
	/// The Google Mobile Ads Unified AdRequest.
	private AdRequest createAdRequest()
	{
		// Same targeting values as every other ad request here.
		return new AdRequest.Builder()
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new System.DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	
	#region Banner callback handlers
	
	/// Called when an ad request has successfully loaded.
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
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
}
