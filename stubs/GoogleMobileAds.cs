// Stand-in for the GoogleMobileAds plugin (an ad service): banners and interstitials that "load"
// at once with no network. An empty ad unit id fails to load; any other id loads. Events are raised
// synchronously inside LoadAd and Show, and each load, failure or show writes one console line.
// AdFailedToLoadEventArgs lives in src/GoogleMobileAds/Api.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds
{
	// Console output shared by the ad classes.
	internal static class AdsLog
	{
		internal static void Write(string line)
		{
			Debug.Log("Ads: " + line);
		}
	}
}

namespace GoogleMobileAds.Common
{
	// Checks shared by the ad classes before a load.
	internal static class AdUnitIds
	{
		internal const string EmptyMessage = "Ad unit id is empty";

		internal static bool IsEmpty(string adUnitId)
		{
			return string.IsNullOrEmpty(adUnitId);
		}
	}
}

namespace GoogleMobileAds.Api
{
	using GoogleMobileAds.Common;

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
		public static readonly AdSize SmartBanner = new AdSize();

		private AdSize()
		{
		}
	}

	public class AdRequest
	{
		internal readonly List<string> Keywords;
		internal readonly Gender UserGender;
		internal readonly DateTime? Birthday;
		internal readonly bool? ChildDirected;
		internal readonly Dictionary<string, string> Extras;

		private AdRequest(Builder builder)
		{
			Keywords = new List<string>(builder.keywords);
			UserGender = builder.gender;
			Birthday = builder.birthday;
			ChildDirected = builder.childDirected;
			Extras = new Dictionary<string, string>(builder.extras);
		}

		public class Builder
		{
			internal readonly List<string> keywords = new List<string>();
			internal Gender gender = Gender.Unknown;
			internal DateTime? birthday;
			internal bool? childDirected;
			internal readonly Dictionary<string, string> extras = new Dictionary<string, string>();

			public Builder AddKeyword(string keyword)
			{
				keywords.Add(keyword);
				return this;
			}

			public Builder SetGender(Gender value)
			{
				gender = value;
				return this;
			}

			public Builder SetBirthday(DateTime value)
			{
				birthday = value;
				return this;
			}

			public Builder TagForChildDirectedTreatment(bool value)
			{
				childDirected = value;
				return this;
			}

			public Builder AddExtra(string key, string value)
			{
				extras[key] = value;
				return this;
			}

			public AdRequest Build()
			{
				return new AdRequest(this);
			}
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		private readonly string adUnitId;
		private bool loaded;
		private bool shown;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			if (AdUnitIds.IsEmpty(adUnitId))
			{
				loaded = false;
				AdsLog.Write("banner failed to load: " + AdUnitIds.EmptyMessage);
				if (AdFailedToLoad != null)
				{
					AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs();
					args.Message = AdUnitIds.EmptyMessage;
					AdFailedToLoad(this, args);
				}
				return;
			}
			loaded = true;
			AdsLog.Write("banner loaded (" + adUnitId + ")");
			if (AdLoaded != null)
			{
				AdLoaded(this, EventArgs.Empty);
			}
		}

		// Called every frame by the scripts: only the step from hidden to shown logs and opens.
		// A banner that has not loaded has nothing to show.
		public void Show()
		{
			if (shown || !loaded)
			{
				return;
			}
			shown = true;
			AdsLog.Write("banner shown (" + adUnitId + ")");
			if (AdOpened != null)
			{
				AdOpened(this, EventArgs.Empty);
			}
		}
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		private readonly string adUnitId;
		private bool loaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			if (AdUnitIds.IsEmpty(adUnitId))
			{
				loaded = false;
				AdsLog.Write("interstitial failed to load: " + AdUnitIds.EmptyMessage);
				if (AdFailedToLoad != null)
				{
					AdFailedToLoadEventArgs args = new AdFailedToLoadEventArgs();
					args.Message = AdUnitIds.EmptyMessage;
					AdFailedToLoad(this, args);
				}
				return;
			}
			loaded = true;
			AdsLog.Write("interstitial loaded (" + adUnitId + ")");
			if (AdLoaded != null)
			{
				AdLoaded(this, EventArgs.Empty);
			}
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		// A shown interstitial is spent; a new LoadAd is needed before the next Show.
		public void Show()
		{
			if (!loaded)
			{
				return;
			}
			loaded = false;
			AdsLog.Write("interstitial shown (" + adUnitId + ")");
			if (AdOpened != null)
			{
				AdOpened(this, EventArgs.Empty);
			}
		}
	}
}
