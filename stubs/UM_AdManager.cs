// Stand-in for the ad network's SDK (an ad service: not rebuilt, no network is called).
// Each ad shown or hidden prints one line in place of the ad on screen.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class UM_AdManager
{
	private static readonly List<int> banners = new List<int>();
	private static bool interstitialLoaded;

	public static void Init()
	{
	}

	public static int CreateAdBanner(TextAnchor anchor)
	{
		banners.Add(banners.Count + 1);
		return banners.Count;
	}

	public static bool IsBannerLoaded(int id)
	{
		return banners.Contains(id);
	}

	public static void ShowBanner(int id)
	{
		Console.WriteLine("[ads] banner " + id + " shown");
	}

	public static void HideBanner(int id)
	{
		Console.WriteLine("[ads] banner " + id + " hidden");
	}

	public static void StartInterstitialAd()
	{
	}

	public static void LoadInterstitialAd()
	{
		interstitialLoaded = true;
	}

	// Shows a loaded ad, which then has to be loaded again.
	public static void ShowInterstitialAd()
	{
		if (interstitialLoaded)
		{
			interstitialLoaded = false;
			Console.WriteLine("[ads] full-screen ad shown");
		}
	}
}
