// Stand-in for the Audience Network ad SDK, an ad service that can't be reached here. No ad server
// answers: while hasFill is off every load fails with a no-fill error; a test or the host may turn it
// on. Callbacks are called at once, and what is shown is logged and kept in AdSettings.log.
using UnityEngine;

namespace AudienceNetwork
{
	public enum AdSize
	{
		BANNER_HEIGHT_50
	}

	public static class AdSettings
	{
		// Whether the network has an ad to give.
		public static bool hasFill;
		public static readonly List<string> log = new List<string>();

		internal static void Record(string what)
		{
			Debug.Log("Audience Network: " + what);
			log.Add(what);
		}

		public static void AddTestDevice(string deviceID)
		{
		}
	}

	public class AdView
	{
		public Action AdViewDidLoad, AdViewWillLogImpression, AdViewDidClick;
		public Action<string> AdViewDidFailWithError;

		public AdView(string placementId, AdSize size)
		{
		}

		public void Register(GameObject gameObject)
		{
		}

		public void LoadAd()
		{
			if (AdSettings.hasFill)
				AdViewDidLoad?.Invoke();
			else
				AdViewDidFailWithError?.Invoke("No fill");
		}

		public void Show(double y)
		{
			AdSettings.Record("banner shown at y=" + y);
		}

		public void Dispose()
		{
			AdSettings.Record("banner disposed");
		}

		public static implicit operator bool(AdView adView)
		{
			return adView != null;
		}
	}

	public class InterstitialAd
	{
		public Action InterstitialAdDidLoad, InterstitialAdWillLogImpression, InterstitialAdDidClick, InterstitialAdDidClose;
		public Action<string> InterstitialAdDidFailWithError;

		public InterstitialAd(string placementId)
		{
		}

		public void Register(GameObject gameObject)
		{
		}

		public void LoadAd()
		{
			if (AdSettings.hasFill)
				InterstitialAdDidLoad?.Invoke();
			else
				InterstitialAdDidFailWithError?.Invoke("No fill");
		}

		// Shows the ad; the user closes it at once.
		public void Show()
		{
			AdSettings.Record("interstitial shown");
			InterstitialAdDidClose?.Invoke();
		}

		public void Dispose()
		{
		}
	}
}

namespace AudienceNetwork.Utility
{
	public static class AdUtility
	{
		public static double height()
		{
			return Screen.height;
		}
	}
}
