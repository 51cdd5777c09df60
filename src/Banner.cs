using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using AudienceNetwork;

/// <summary>
/// Runs two ad networks as fallbacks for each other: a failed Audience Network banner falls back to
/// AdMob, and interstitials are shown from whichever network is ready.
/// </summary>
public class Banner : MonoBehaviour
{
    private AdView adView;
    private InterstitialAd interstitialAd;
    private bool isLoaded;

    public bool showInterstitialOnLoad; // Show an interstitial as soon as it is done loading.
    public bool dontDestroyOnReset; // Set this to true to keep the banner across resets.

    /// <summary>
    /// Static, so it outlives this component; it is only set when dontDestroyOnReset is true, which
    /// keeps a persistent banner from being requested again on later Awake calls.
    /// </summary>
    private static bool doneOnce; // Checkpoint to control whether the banner has been requested or not.

    public bool useFacebookEventLogger; // Set this flag to true if you want this ad manager to manage the event logger.

	string admobBannerID="YOUR_ADMOB_BANNER_ID";
	string admobIntersID="YOUR_ADMOB_INTERSTITIAL_ID";
	string facebookBannerID="YOUR_FACEBOOK_BANNER_PLACEMENT_ID";
	string facebookIntersID= "YOUR_FACEBOOK_INTERSTITIAL_PLACEMENT_ID";

    void Awake()
    {
        if (doneOnce == false) // If Awake() is being called for the first time
            RequestBannerChain(); // Request the banner ad
        // Interstitials are requested on every Awake, unlike the banner.
        RequestInterstitialChain();

        if (dontDestroyOnReset == true) // If this object is supposed to persist accross resets
            doneOnce = true; // The banner will no longer be requested in the proceeding Awake() calls

        if (useFacebookEventLogger)
        {
            if (!FB.IsInitialized)
            {
                // Initialize the Facebook SDK
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                // Already initialized, signal an app activation App Event
                Debug.Log("FB initialized, proceeding to activate the app...");
                FB.ActivateApp();
                FB.LogAppEvent("fb_mobile_activate_app", 1f);
            }
        }
    }

    void RequestBannerChain()
    {
		admob.Admob.Instance().initAdmob(admobBannerID, admobIntersID);
        // The Audience Network banner is tried first; AdMob is only shown from its failure
        // callback.
        adView = new AdView(facebookBannerID, AdSize.BANNER_HEIGHT_50);
        adView.Register(this.gameObject);

        // Set delegates to get notified on changes or when the user interacts with the ad.
        adView.AdViewDidLoad = (delegate() {
            Debug.Log("Ad view loaded.");
            // Places the 50-unit-high banner at the bottom edge by offsetting it from the screen
            // height by its own height.
            adView.Show(AudienceNetwork.Utility.AdUtility.height()-50);
        });
        adView.AdViewDidFailWithError = (delegate(string error) {
            Debug.Log("Ad view failed to load with error: " + error);
			Debug.Log("Proceding to load admob...");
			// Uses the same "defaultBanner" name that OnDestroy passes to removeBanner.
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner,admob.AdPosition.BOTTOM_CENTER,0,"defaultBanner");
        });
        adView.AdViewWillLogImpression = (delegate() {
            Debug.Log("Ad view logged impression.");
        });
        adView.AdViewDidClick = (delegate() {
            Debug.Log("Ad view clicked.");
        });
		adView.LoadAd();
    }

    /// <summary>
    /// Banners are kept when dontDestroyOnReset is set, but the interstitial is always disposed.
    /// </summary>
    void OnDestroy() // This method is useful for ads that won't be used in the next scene.
    {
        if (!dontDestroyOnReset)
        {
            if (adView)
            {
                adView.Dispose();
            }
            admob.Admob.Instance().removeBanner("defaultBanner");
        }

        if(interstitialAd != null) {
            interstitialAd.Dispose();
        }
        admob.Admob.Instance().interstitialEventHandler-=onInterstitialEvent;
    }

    public void RequestInterstitialChain()
    {
        // Create the interstitial unit with a placement ID (generate your own on the Facebook app settings).
        // Use different ID for each ad placement in your app.
        interstitialAd = new InterstitialAd(facebookIntersID);
	    AdSettings.AddTestDevice("YOUR_TEST_DEVICE_ID"); // Replace with the device ID shown in the console when you first run your app.
        interstitialAd.Register(this.gameObject);

		// Set delegates to get notified on changes or when the user interacts with the ad.
        interstitialAd.InterstitialAdDidLoad = (delegate() {
            Debug.Log("Interstitial ad loaded.");
            isLoaded = true;
            if(showInterstitialOnLoad) {
                showInterstitialOnLoad = false;
                ShowInterstitialChain();
            }
        });
        interstitialAd.InterstitialAdDidFailWithError = (delegate(string error) {
            Debug.Log("Interstitial ad failed to load with error: " + error);
			Debug.Log("Trying to load admob...");
			// Removed first so that repeated failures leave the handler added once.
			admob.Admob.Instance().interstitialEventHandler-=onInterstitialEvent;
			admob.Admob.Instance().interstitialEventHandler+=onInterstitialEvent;
        });
        interstitialAd.InterstitialAdWillLogImpression = (delegate() {
            Debug.Log("Interstitial ad logged impression.");
        });
        interstitialAd.InterstitialAdDidClick = (delegate() {
            Debug.Log("Interstitial ad clicked.");
        });

        interstitialAd.InterstitialAdDidClose = (delegate() {
            // Reloads after closing so a new ad is ready for the next ShowInterstitialChain call.
            interstitialAd.LoadAd();
        });

	    // Initiate the request to load the ad.
		admob.Admob.Instance().loadInterstitial();
        interstitialAd.LoadAd();

        // The ad has only just been requested, so this call normally finds it not loaded; the load
        // callback above repeats the show once loading finishes.
        if(showInterstitialOnLoad) {
            showInterstitialOnLoad = false;
            ShowInterstitialChain();
        }
    }

	private void onInterstitialEvent(string eventName ,string msg){
		Debug.Log("handler onAdmobEvent---"+ eventName +"   " + msg);
        if(eventName == admob.AdmobEvent.onAdLoaded){
		}else if(eventName == admob.AdmobEvent.onAdClosed){
            admob.Admob.Instance().loadInterstitial();
		}else if(eventName == admob.AdmobEvent.onAdFailedToLoad){
            // When AdMob fails to load, the Audience Network interstitial is requested again.
            interstitialAd.LoadAd();
		}
	}

	/// <summary>
	/// AdMob has priority; Audience Network is only used when AdMob is not ready and its own ad has
	/// loaded. If neither is ready, nothing is shown.
	/// </summary>
	public void ShowInterstitialChain() {
		Debug.Log ("Trying to load interstitials...");
		if(admob.Admob.Instance().isInterstitialReady()){

			Debug.Log ("Trying to load admob...");
			admob.Admob.Instance().showInterstitial();
		}else{
			Debug.Log ("AdmobFailed, trying to load facebook...");
	        if(isLoaded) {
	            interstitialAd.Show();
	            // Cleared so the same loaded ad is not shown twice; the close callback reloads it.
	            isLoaded = false;
	        }
		}
    }

    //A function to check whether the SDK has initialized
    private void InitCallback() {
        if (FB.IsInitialized) {
            // Signal an app activation App Event
            FB.ActivateApp();
            FB.LogAppEvent("fb_mobile_activate_app", 1f);
            Debug.Log("SDK initialized :D");
        }
        else {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }

    //Pause the game if the user is not playing it.
    private void OnHideUnity (bool isGameShown) {
        // Freezes game time while the Facebook SDK covers the game and restores normal speed when
        // it returns.
        if (!isGameShown) {
            // Pause the game - we will need to hide
            Time.timeScale = 0;
        }
        else {
            // Resume the game - we're getting focus again
            Time.timeScale = 1;
        }
    }
}
