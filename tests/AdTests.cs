/*
 * Drives Banner through scene loads while each ad network answers with or without fill, then reads
 * each network's log to see which one served the banner or the interstitial. Program.Load sends
 * OnDestroy to the old scene, then Awake and Start to the new one, so each check follows a whole
 * load. Admob keeps one instance for the whole run, and the last interstitial case relies on that.
 */
using admob;
using AudienceNetwork;
using Facebook.Unity;
using UnityEngine;

public class AdTests : HostTest
{
	/// <summary>
	/// Matches by prefix, so "interstitial" counts every interstitial line of a log.
	/// </summary>
	static int Count(List<string> log, string what)
	{
		return log.Count(line => line.StartsWith(what));
	}

	// Banner's doneOnce lasts for the run: every banner case is here, and the dontDestroyOnReset case
	// comes last.
	[Fact]
	public void BannerFallsBackToAdmobAndLeavesWithItsSceneUnlessKept()
	{
		Program.Load(0);
		Assert.Equal(new[] { "banner defaultBanner shown" }, Admob.log);
		Assert.Equal(0, Count(AdSettings.log, "banner shown"));

		Program.Load(1);
		Assert.Equal("banner defaultBanner removed", Admob.log.Last());
		Assert.Contains("banner disposed", AdSettings.log);

		AdSettings.hasFill = true;
		AdSettings.log.Clear();
		Program.Load(3);
		// With Audience Network filled, its banner shows instead; 2110 is 50 above the bottom of
		// the 2160-pixel screen that HostTest sets, and AdMob still has only its one show from
		// scene 0.
		Assert.Contains("banner shown at y=2110", AdSettings.log);
		Assert.Equal(1, Count(Admob.log, "banner defaultBanner shown"));

		AdSettings.log.Clear();
		// Unlike Load, Build sends no OnDestroy, so the earlier scene-3 banner logs no dispose;
		// the flag is set before Awake reaches the new banner.
		Program.Build(3);
		Find("Ads").GetComponent<Banner>().dontDestroyOnReset = true;
		Program.SendToAll("Awake");
		Program.Load(3);
		Assert.Equal(new[] { "banner shown at y=2110" }, AdSettings.log.Where(line => line.StartsWith("banner")));
	}

	[Fact]
	public void InterstitialComesFromAdmobWhenReadyElseFromAudienceNetworkOnceLoaded()
	{
		Program.Load(3);
		Find("Ads").SendMessage("ShowInterstitialChain");
		Assert.Equal(0, Count(AdSettings.log, "interstitial") + Count(Admob.log, "interstitial"));

		// The game scene shows it as soon as it has loaded.
		AdSettings.hasFill = true;
		Program.Load(3);
		Assert.Equal(1, Count(AdSettings.log, "interstitial shown"));

		Program.Load(0);
		Find("Ads").SendMessage("ShowInterstitialChain");
		Assert.Equal(2, Count(AdSettings.log, "interstitial shown"));

		Admob.hasFill = true;
		Program.Load(0);
		Find("Ads").SendMessage("ShowInterstitialChain");
		Assert.Equal(1, Count(Admob.log, "interstitial shown"));
		Assert.Equal(2, Count(AdSettings.log, "interstitial shown"));

		// After failures, an AdMob event reaches the Banner of the scene on screen, once.
		AdSettings.hasFill = Admob.hasFill = false;
		Program.Load(3);
		// Admob.Instance() stays the same object through loads, so handlers added in earlier
		// scenes can still be on it; with the console captured, exactly one handler line may
		// appear.
		Admob.Instance().loadInterstitial();
		Program.Load(0);
		TextWriter standard = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Admob.Instance().loadInterstitial();
		Console.SetOut(standard);
		Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("handler onAdmobEvent"));
	}

	[Fact]
	public void EventLoggerInitialisesTheSdkAndPausesTheGameWhileHidden()
	{
		Program.Load(0);
		Assert.True(FB.IsInitialized);
		Assert.Equal(new[] { "ActivateApp", "LogAppEvent fb_mobile_activate_app 1" }, FB.log);
		Program.Load(0);
		// A second splash load logs the same two events again, making four.
		Assert.Equal(4, FB.log.Count);

		// onHideUnity is the callback handed to FB.Init; it also leaves timeScale at 1 for later
		// tests, since HostTest does not reset it.
		FB.onHideUnity(false);
		Assert.Equal(0, Time.timeScale);
		FB.onHideUnity(true);
		Assert.Equal(1, Time.timeScale);
	}
}
