// Stand-in for Prime31's Windows Phone AdMob plug-in (an ad service, not rebuilt): no ad is fetched.
// A load raises the received event at once, or the failed one when the ad unit id is empty.
using System;

namespace Prime31.WinPhoneAdMob
{
	public static class WinPhoneAdMob
	{
		public static event Action interstitialReceivedAdEvent;
		public static event Action<string> interstitialFailedToReceiveAdEvent;
		public static int interstitialsShown;

		public static void loadInterstitial(string adUnitId, bool isTesting)
		{
			if (string.IsNullOrEmpty(adUnitId)) interstitialFailedToReceiveAdEvent?.Invoke("no ad unit id");
			else interstitialReceivedAdEvent?.Invoke();
		}

		public static void showInterstitial()
		{
			Console.WriteLine("WinPhoneAdMob: interstitial shown");
			interstitialsShown++;
		}
	}
}
