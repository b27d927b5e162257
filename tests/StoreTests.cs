/*
 * Checks purchases, the internet check, interstitial ads, pausing on focus loss and the rate
 * prompt, mostly by searching output after driving the game with Do. Count matches whole log
 * lines, and Reports gathers every value that InternetChecker raises through its static intReach
 * event over a span of game time. The timed tests rely on long Do waits, with expected counts
 * placed just before and just after the moment under test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : GameTest
{
	const string Offline = "\"\"";

	void ToGlobe() { Load("start"); Do("wait 2.5", "key Space", "wait 2"); }

	/// <summary>
	/// Lines are compared after TrimEnd, so a trailing "\r" still matches, but text that is only
	/// part of a longer line is not counted.
	/// </summary>
	int Count(string line) { return output.ToString().Split('\n').Count(l => l.TrimEnd() == line); }

	/// <summary>What InternetChecker reports over the given game time, the frames paced so that a real ping can answer.</summary>
	List<bool> Reports(double seconds)
	{
		var seen = new List<bool>();
		// The handler is removed before returning, so later reports are not added to a list that
		// is already returned.
		InternetChecker.InternetReachability record = b => seen.Add(b);
		InternetChecker.intReach += record;
		// Each step advances 0.1 s of game time and sleeps 5 ms of real time; for example,
		// Reports(2.5) runs 25 steps.
		for (int i = 0; i < seconds * 10; i++) { Do("wait 0.1"); System.Threading.Thread.Sleep(5); }
		InternetChecker.intReach -= record;
		return seen;
	}

	// Job 17: the banner's cross buys "No Ads"; the store answers unpaid, so an interstitial shows; a restore finds nothing.
	[Fact]
	public void NoAdsPurchaseIsAnsweredUnpaid()
	{
		Load("start");
		Assert.Contains(true, Reports(2.5));
		Do("key Space", "wait 2", "cross", "wait 0.1");
		Assert.Contains("Purchase failed: No Ads", output.ToString());
		Assert.Contains("Interstitial shown", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("No Ads"));
		Do("click Settings/RestoreTransactionsBut", "wait 0.1");
		Assert.Contains("Transactions restored.", output.ToString());
		Assert.True(Find("Settings/RestoreTransactionsBut").activeSelf);
	}

	[Fact]
	public void PaidPurchaseRemovesAdsAndTheRestoreButton()
	{
		ToGlobe();
		var iap = Get<IAP>("IAP");
		// Builds a purchase for the controller's first product; ProcessPurchase must answer
		// Complete.
		var paid = new PurchaseEventArgs(IAP.m_Controller.products.all[0]);
		Assert.Equal(PurchaseProcessingResult.Complete, iap.ProcessPurchase(paid));
		Assert.Null(GameObject.Find("Settings/RestoreTransactionsBut"));
		Assert.Equal(1, PlayerPrefs.GetInt("No Ads"));
		// Processing the same purchase again must not log "Banner ad disabled" a second time.
		iap.ProcessPurchase(paid);
		Assert.Equal(1, Count("Banner ad disabled"));
		Do("load earth_detail", "wait 0.1");
		Assert.Null(GameObject.Find("Settings/RestoreTransactionsBut"));
	}

	[Fact]
	public void WithoutInternetTheMessageShowsOnceUntilClosed()
	{
		Load("start");
		// hostPing is replaced with the Offline constant; the last report over 3.5 s must be
		// false.
		Do("set InternetChecker InternetChecker.hostPing " + Offline);
		Assert.False(Reports(3.5).Last());
		Do("key Space", "wait 2");
		var panel = Get<DontDestroy>("UI Root_2").InternetPanel;
		Do("cross");
		Assert.True(panel.activeSelf);
		Assert.DoesNotContain("Purchase", output.ToString());
		// The panel is hidden by hand, and the next cross leaves it hidden: the message shows once
		// until closed, while the restore button brings it back.
		panel.SetActive(false);
		Do("cross");
		Assert.False(panel.activeSelf);
		panel.SetActive(true);
		Do("click \"UI Root_2/InternetPanel/CloseMessageBut\"");
		Assert.False(panel.activeSelf);
		Do("click Settings/RestoreTransactionsBut");
		Assert.True(panel.activeSelf);
		Assert.DoesNotContain("Transactions restored.", output.ToString());
	}

	[Fact]
	public void InternetCheckerReportsThePingInEveryScene()
	{
		Load("start");
		Assert.True(Reports(1.5).Last());
		Do("set InternetChecker InternetChecker.hostPing " + Offline);
		Assert.False(Reports(4).Last());
		Do("key Space", "wait 2", "set InternetChecker InternetChecker.hostPing 127.0.0.1");
		Assert.Contains(true, Reports(2));
	}

	// Job 18: in the globe, the first interstitial comes after 60 s and pauses the game while it shows.
	[Fact]
	public void InterstitialAfterAMinutePausesTheGame()
	{
		ToGlobe();
		Do("wait 55");
		Assert.Equal(0, Count("Interstitial shown"));
		Do("wait 5.1");
		// The four log lines must come in this order; removing "\r" lets the line breaks match on
		// any platform.
		Assert.Contains("Interstitial shown\nPause ON\nPause OFF\nFS", output.ToString().Replace("\r", ""));
		Assert.Equal(1f, Time.timeScale);
		// The first ad shows between 55 and 60.1 s; the second must not appear within 114.8 s
		// more, but must appear 1.1 s after that.
		Do("wait 114.8");
		Assert.Equal(1, Count("Interstitial shown"));
		Do("wait 1.1");
		Assert.Equal(2, Count("Interstitial shown"));
	}

	[Fact]
	public void NoInterstitialOutsideTheGlobe()
	{
		Load("start");
		Do("load earth_detail_vr", "wait 60");
		// The VR scene logs "FS" once but shows no interstitial in 60 s, while earth_detail shows
		// one within its 60 s.
		Assert.Equal(1, Count("FS"));
		Assert.Equal(0, Count("Interstitial shown"));
		Do("load earth_detail", "wait 60");
		Assert.Equal(1, Count("Interstitial shown"));
	}

	[Fact]
	public void LosingFocusPausesTheGame()
	{
		ToGlobe();
		Do("focus off");
		Assert.Contains("Pause ON", output.ToString());
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0f, AudioListener.volume);
		// With the time scale at 0, the moon orbit's angle must not change over a second.
		float moon = Find("MoonOrbit").transform.localEulerAngles.z;
		Do("wait 1");
		Assert.Equal(moon, Find("MoonOrbit").transform.localEulerAngles.z);
		Do("focus on");
		Assert.Contains("Pause OFF", output.ToString());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1f, AudioListener.volume);
	}

	// Job 19: the launch is counted, and rating the game ("1") opens the store page and ends the asking.
	[Fact]
	public void RateUsCountsLaunchesAndOpensTheStore()
	{
		Load("start");
		Assert.Equal(1, PlayerPrefs.GetInt("runCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("rate"));
		Do("send Manager UserFeedBack 1");
		Assert.Equal(1, PlayerPrefs.GetInt("RateUsComplete"));
		Assert.Contains("OpenURL: itms-apps://itunes.apple.com/app/id000000000", output.ToString());
	}

	[Theory]
	[InlineData(1, 0, 2, 0)]
	[InlineData(2, 0, 3, 1)]
	[InlineData(5, 1, 5, 0)]
	public void ThirdLaunchArmsTheTwoMinuteTimer(int runs, int rated, int counted, int asked)
	{
		// Traced cases: 1 launch becomes 2 and no ask; 2 becomes 3 and one ask; 5 with
		// RateUsComplete set stays 5 and no ask.
		PlayerPrefs.SetInt("runCount", runs);
		PlayerPrefs.SetInt("RateUsComplete", rated);
		Load("start");
		// Checks at 119.9 s and 120.1 s place the prompt at about two minutes.
		Do("load earth_detail_vr", "wait 119.9");
		Assert.Equal(counted, PlayerPrefs.GetInt("runCount"));
		Assert.Equal(0, Count("Rate Us run"));
		Do("wait 0.2");
		Assert.Equal(asked, Count("Rate Us run"));
	}

	[Fact]
	public void FeedbackTwoDeclinesAndOtherIdsAreIgnored()
	{
		Load("start");
		Do("send Manager UserFeedBack 2");
		// Feedback 2 sets rate to -1; the ids 3 and "x" must change nothing after that.
		Assert.Equal(-1, PlayerPrefs.GetInt("rate"));
		Do("send Manager UserFeedBack 3", "send Manager UserFeedBack x");
		Assert.Equal(-1, PlayerPrefs.GetInt("rate"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateUsComplete"));
		Assert.DoesNotContain("OpenURL", output.ToString());
	}
}
