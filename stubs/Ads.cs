// Stand-ins for the ad services the game shows: the Google Mobile Ads (AdMob) plug-in, Unity Ads
// and Chartboost. Nothing is fetched: every load succeeds, and each ad writes what it shows to the log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public bool childDirected { get; private set; }

		public class Builder
		{
			bool childDirected;

			public Builder TagForChildDirectedTreatment (bool tagForChildDirectedTreatment)
			{
				childDirected = tagForChildDirectedTreatment;
				return this;
			}

			public AdRequest Build ()
			{
				return new AdRequest { childDirected = childDirected };
			}
		}

		public override string ToString () => childDirected ? "child-directed request" : "request";
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top, Bottom }

	public class Reward : EventArgs
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		AdRequest request;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd (AdRequest request)
		{
			this.request = request;
		}

		public void Show ()
		{
			if (request != null)
				Debug.Log ("AdMob banner " + adUnitId + " shown at " + position + " (" + request + ")");
		}

		public void Hide ()
		{
			Debug.Log ("AdMob banner " + adUnitId + " hidden");
		}
	}

	/// <summary>Shows once after each load.</summary>
	public class InterstitialAd
	{
		readonly string adUnitId;
		AdRequest request;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request)
		{
			this.request = request;
		}

		public void Show ()
		{
			if (request != null)
				Debug.Log ("AdMob interstitial " + adUnitId + " shown (" + request + ")");
			request = null;
		}

		public void Destroy ()
		{
			request = null;
		}
	}

	public class RewardBasedVideoAd
	{
		internal static RewardBasedVideoAd instance;
		bool loaded;

		public static RewardBasedVideoAd Instance => instance ??= new RewardBasedVideoAd ();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<Reward> OnAdRewarded;

		/// <summary>Never raised: loads here always succeed.</summary>
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }

		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = true;
			// OnAdLoaded fires inside LoadAd itself, before it returns, where the plug-in raises
			// it later, once the network load finishes.
			OnAdLoaded?.Invoke (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>Plays the loaded video to its end, which earns the reward.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("AdMob rewarded video shown");
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		internal static bool initialized;

		public static bool isSupported => true;

		public static void Initialize (string gameId)
		{
			// The gameId is ignored here. IsReady then reports true for any placement.
			initialized = true;
		}

		public static bool IsReady (string placementId)
		{
			return initialized;
		}

		/// <summary>The ad is watched to its end.</summary>
		public static void Show (string placementId, ShowOptions showOptions)
		{
			Debug.Log ("Unity Ads " + placementId + " shown");
			// The callback runs synchronously inside Show, whereas Unity Ads reports the result
			// only after the ad closes.
			showOptions.resultCallback (ShowResult.Finished);
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location)
		{
			cached.Add (location);
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Contains (location))
				Debug.Log ("Chartboost interstitial shown");
		}
	}
}
