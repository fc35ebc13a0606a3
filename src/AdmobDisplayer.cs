using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

public class AdmobDisplayer : MonoBehaviour {

	/// <summary>
	/// Ad unit of the interstitial loaded at start.
	/// </summary>
	public string adUnitId;
	
	private IGoogleMobileAdsInterstitialClient interstitial;
	
	void Start () {
		interstitial = new InterstitialClient ();
		interstitial.CreateInterstitialAd (adUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
	
	// Sent by TimeoutControl when the results have been counted.
	void DisplayAd () {
		if (interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
	}
}
