// Stand-in for the rest of the GoogleMobileAds plugin (an ad service; its AdFailedToLoadEventArgs is in
// src/GoogleMobileAds/Api): banners and interstitials that load at once with no network. An empty ad unit
// id fails to load; any other id loads. Events are raised inside LoadAd and Show, and each load, failure
// or show writes one console line.
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	/// <summary>What banners and interstitials share: their events, and a load that needs no network.</summary>
	public abstract class Ad
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		private readonly string kind;
		protected readonly string adUnitId;
		protected bool loaded;

		protected Ad (string kind, string adUnitId)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
			if (!loaded) {
				Debug.Log ("Ads: " + kind + " failed to load: the ad unit id is empty");
				if (AdFailedToLoad != null) {
					AdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "the ad unit id is empty" });
				}
				return;
			}
			Debug.Log ("Ads: " + kind + " loaded (" + adUnitId + ")");
			if (AdLoaded != null) {
				AdLoaded (this, EventArgs.Empty);
			}
		}

		protected void Open ()
		{
			Debug.Log ("Ads: " + kind + " shown (" + adUnitId + ")");
			if (AdOpened != null) {
				AdOpened (this, EventArgs.Empty);
			}
		}
	}
}

namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}

	public enum AdPosition
	{
		Top
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	/// <summary>The targeting goes nowhere here.</summary>
	public class AdRequest
	{
		public class Builder
		{
			public Builder AddKeyword (string keyword)
			{
				return this;
			}

			public Builder SetGender (Gender gender)
			{
				return this;
			}

			public Builder SetBirthday (DateTime birthday)
			{
				return this;
			}

			public Builder TagForChildDirectedTreatment (bool childDirected)
			{
				return this;
			}

			public Builder AddExtra (string key, string value)
			{
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class BannerView : Ad
	{
		private bool shown;

		public BannerView (string adUnitId, AdSize size, AdPosition position) : base ("banner", adUnitId)
		{
		}

		/// <summary>Called every frame: only a loaded banner's first show opens it.</summary>
		public void Show ()
		{
			if (loaded && !shown) {
				shown = true;
				Open ();
			}
		}
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId) : base ("interstitial", adUnitId)
		{
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>A shown interstitial is spent: the next needs a load of its own.</summary>
		public void Show ()
		{
			if (loaded) {
				loaded = false;
				Open ();
			}
		}
	}
}
