/*
 * Drives a simulated player loop through Menu and Steps to test the bridge component's reward,
 * save and load messages, retry countdown and play-time split, the ads demo screen's buttons and
 * the ads scene's Escape key. Results are read from Save, UI text, private fields, the shared log
 * and the requested scene.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// CSInterface, the ads test screen and MyAds.
public class OtherTests : GameTest {
	/// <summary>
	/// Reads a private instance field by reflection, looking only at the object's runtime type, so
	/// a missing field name makes GetValue throw.
	/// </summary>
	static object Private (object o, string field) {
		return o.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (o);
	}

	[Fact]
	public void CSInterfaceRewardGoesToFuelAndSaveGameToMsg () {
		MenuControl mc = Menu ();
		Save.fuel = 5;
		Steps ("CSInterface.HandleRewarded");
		Assert.Equal (6, Save.fuel);
		Assert.Equal ("One more fuel in your tank.", mc.dialogDesc.text);

		CSInterface cs = mc.jsInterface.GetComponent<CSInterface> ();
		cs.csSaveGame (new byte[3]);
		Assert.Equal ("Opening SaveGame 3", cs.msg.text);
		cs.csLoadGame ();
		Assert.Equal ("Opening LoadGame", cs.msg.text);
		cs.OnSavedGameOpened ();
		Assert.Equal ("SaveGame Open", cs.msg.text);
	}

	[Fact]
	public void CSInterfaceRetriesAfter600StepsAndSplitsPlayTime () {
		MenuControl mc = Menu ("CSInterface.HandleRewardBasedVideoFailedToLoad", "frames:598");
		CSInterface cs = mc.jsInterface.GetComponent<CSInterface> ();
		// After the failed load and 598 frames the countdown stands at 1, so one more frame brings
		// it to 0.
		Assert.Equal (1, Private (cs, "requestCountdown"));
		Steps ("frames:1");
		Assert.Equal (0, Private (cs, "requestCountdown"));

		cs.csSetTime (3725.9);
		// 3725.9 seconds splits as 3600 + 120 + 5: 1 hour, 2 minutes and 5 seconds, with the
		// fraction dropped.
		Assert.Equal (new object[] { 1, 2, 5 }, new[] { Private (cs, "hh"), Private (cs, "mm"), Private (cs, "ss") });
		cs.csSetProgress (42.5f);
		Assert.Equal (42.5f, Private (cs, "totalPercent"));
	}

	[Fact]
	public void AdsTestScreenButtons () {
		Scenes.BuildDemo ();
		Steps ("click:Show Rewarded Video");
		Assert.Contains ("Reward based video ad is not ready yet.", log.ToString ());
		Steps ("click:Request Banner", "click:Show Banner", "click:Destroy Banner");
		Assert.Contains ("HandleAdLoaded event received.", log.ToString ());
		Assert.Contains ("banner destroyed", log.ToString ());
		Steps ("click:Request Interstitial", "click:Show Interstitial");
		Assert.Contains ("HandleInterstitialOpened event received", log.ToString ());
		Assert.DoesNotContain ("Interstitial is not ready yet.", log.ToString ());
		// The first show used up the loaded interstitial, so showing again without a new request
		// reports it is not ready.
		Steps ("click:Show Interstitial");
		Assert.Contains ("Interstitial is not ready yet.", log.ToString ());
		Steps ("click:Request Rewarded Video", "click:Show Rewarded Video");
		Assert.Contains ("HandleRewardBasedVideoRewarded event received for 1 reward", log.ToString ());
		Assert.Contains ("HandleRewardBasedVideoClosed event received", log.ToString ());
		Steps ("frames:100");
		Assert.Contains ("50 fps", PlayerLoop.guiLabels);
	}

	[Fact]
	public void MyAdsEscapeLoadsSceneOne () {
		Scenes.BuildAds ();
		Steps ("key:Escape");
		Assert.Equal (1, SceneManager.requestedScene);
	}
}
