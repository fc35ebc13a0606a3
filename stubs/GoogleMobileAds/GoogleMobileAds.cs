// Stand-in for the Google Mobile Ads plug-in (an ad service, not rebuilt): the request and size types
// that its client interfaces name, and an interstitial client that fetches nothing but keeps its state.
// It compiles into the game assembly, because those interfaces are internal to it.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class AdSize { }
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		/// <summary>How many interstitials were shown in this run.</summary>
		public static int shown;
		private string adUnitId;
		private bool loaded;

		public void CreateInterstitialAd(string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd(AdRequest request) => loaded = adUnitId != null;

		public bool IsLoaded() => loaded;

		public void ShowInterstitial()
		{
			Console.WriteLine("interstitial " + adUnitId + " shown");
			shown++;
		}

		public void DestroyInterstitial()
		{
			adUnitId = null;
			loaded = false;
		}
	}
}
