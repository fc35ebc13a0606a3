/*
 * Requests one AdMob interstitial on Windows Phone at Start and shows it as soon as it arrives.
 * Both event handlers are detached on success, on failure or on destruction, so this component
 * shows the ad at most once.
 */
using UnityEngine;
using Prime31.WinPhoneAdMob;

public class WP8Admob : MonoBehaviour {
	
	private string __log = string.Empty;
	
	void Start () {
		WinPhoneAdMob.interstitialReceivedAdEvent += addLoaded;
		WinPhoneAdMob.interstitialFailedToReceiveAdEvent += addError;
		
		Log ("start");
		WinPhoneAdMob.loadInterstitial ("YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID", false);
	}
	
	
	void addLoaded ()
	{
		WinPhoneAdMob.interstitialReceivedAdEvent -= addLoaded;
		WinPhoneAdMob.interstitialFailedToReceiveAdEvent -= addError;
		
		WinPhoneAdMob.showInterstitial ();
	}
	
	void addError (string error)
	{
		WinPhoneAdMob.interstitialReceivedAdEvent -= addLoaded;
		WinPhoneAdMob.interstitialFailedToReceiveAdEvent -= addError;
	}
	
	void OnDestroy ()
	{
		WinPhoneAdMob.interstitialReceivedAdEvent -= addLoaded;
		WinPhoneAdMob.interstitialFailedToReceiveAdEvent -= addError;
	}
	
	private void Log (string msg) {
		// Prepends each message, so the newest entry comes first.
		__log = msg + "\n" + __log;
	}
	
	void OnGUI () {
		
	}
}
