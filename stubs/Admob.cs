// Stand-in for the AdMob plug-in, an ad service that can't be reached here. No ad server answers:
// while hasFill is off every interstitial load fails with a no-fill error; a test or the host may
// turn it on. Events are raised at once, and what is shown is logged and kept in Admob.log.
using UnityEngine;

namespace admob
{
	public delegate void AdmobEventHandler(string eventName, string msg);

	public static class AdmobEvent
	{
		public const string onAdLoaded = "onAdLoaded";
		public const string onAdFailedToLoad = "onAdFailedToLoad";
		public const string onAdClosed = "onAdClosed";
	}

	public enum AdSize
	{
		SmartBanner
	}

	public enum AdPosition
	{
		BOTTOM_CENTER
	}

	public class Admob
	{
		// Whether the network has an ad to give.
		public static bool hasFill;
		public static readonly List<string> log = new List<string>();
		static Admob instance = new Admob();

		public event AdmobEventHandler interstitialEventHandler;
		bool interstitialReady;

		public static Admob Instance()
		{
			return instance;
		}

		// Starts the run anew, for the tests.
		public static void Reset()
		{
			instance = new Admob();
			hasFill = false;
			log.Clear();
		}

		void Record(string what)
		{
			Debug.Log("AdMob: " + what);
			log.Add(what);
		}

		public void initAdmob(string bannerID, string interstitialID)
		{
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
		{
			Record("banner " + instanceName + " shown");
		}

		public void removeBanner(string instanceName)
		{
			Record("banner " + instanceName + " removed");
		}

		public void loadInterstitial()
		{
			interstitialReady = hasFill;
			interstitialEventHandler?.Invoke(hasFill ? AdmobEvent.onAdLoaded : AdmobEvent.onAdFailedToLoad, hasFill ? "" : "No fill");
		}

		public bool isInterstitialReady()
		{
			return interstitialReady;
		}

		// Shows the ad; the user closes it at once.
		public void showInterstitial()
		{
			interstitialReady = false;
			Record("interstitial shown");
			interstitialEventHandler?.Invoke(AdmobEvent.onAdClosed, "");
		}
	}
}
