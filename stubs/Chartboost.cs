// Stand-in for the Chartboost SDK (an ad service: not rebuilt, no network is called).
// A shown ad prints one line in place of the ad on screen.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		private readonly string location;

		private CBLocation(string location)
		{
			this.location = location;
		}

		public static readonly CBLocation Default = new CBLocation("Default");

		public override string ToString()
		{
			return location;
		}
	}

	public enum CBMediation
	{
		AdMob
	}

	public enum CBImpressionError
	{
		Internal,
		NoAdFound
	}

	public static class Chartboost
	{
		private static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static event Action<bool> didInitialize;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial;
		public static event Action<CBLocation> didDismissInterstitial;
		public static event Action<CBLocation> didCloseInterstitial;
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didCacheInterstitial;
		public static event Action<CBLocation> didDisplayInterstitial;
		public static event Func<CBLocation, bool> shouldDisplayInterstitial;

		public static void setAutoCacheAds(bool autoCacheAds)
		{
		}

		public static void setMediation(CBMediation mediation, string version)
		{
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			if (didCacheInterstitial != null)
			{
				didCacheInterstitial(location);
			}
		}

		public static bool hasInterstitial(CBLocation location)
		{
			return cached.Contains(location);
		}

		// Asks shouldDisplayInterstitial; if yes, the cached ad is used up and shown.
		public static void showInterstitial(CBLocation location)
		{
			if (!cached.Contains(location) || (shouldDisplayInterstitial != null && !shouldDisplayInterstitial(location)))
			{
				return;
			}
			cached.Remove(location);
			Console.WriteLine("[ads] Chartboost ad shown at " + location);
			if (didDisplayInterstitial != null)
			{
				didDisplayInterstitial(location);
			}
		}
	}
}
