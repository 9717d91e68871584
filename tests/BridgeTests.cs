/*
 * Each test gets a fresh app from GameTest and drives the bridge singleton either directly or
 * through scripted steps handed to Scenes.Step, such as tap:x,y and frames:n. It then checks the
 * captured console log, the save held in GameData and PlayerPrefs. The expected frame counts and
 * tap points therefore depend on how that host turns steps into input and frames.
 */
using System;
using UnityEngine;
using Xunit;

// The ad and payment bridge (Adunion4Unity, AdVedioCallBack, AdPayCallback) over the SDK stand-ins.
public class BridgeTests : GameTest {
	[Fact]
	public void InitCreatesNamedCallbackObjectsAndTellsTheSdks () {
		// The first read of Instance is what runs init. Restart clears mInstance by reflection, so
		// these log lines come from this test's own start.
		Adunion4Unity ads = Adunion4Unity.Instance;
		Assert.Same (AdVedioCallBack.Instance, GameObject.Find ("AdVedioCallBack").GetComponent<AdVedioCallBack> ());
		Assert.Same (AdPayCallback.Instance, GameObject.Find ("PayCallback").GetComponent<AdPayCallback> ());
		Assert.Contains ("[ad sdk] init", log.ToString ());
		Assert.Contains ("[billing] onCreate", log.ToString ());
		Assert.Contains ("results go to PayCallback", log.ToString ());
	}

	[Fact]
	public void DiamondIconTapGivesTwoGold () {
		// The save starts with 10 gold, so 12 means the tap at 100,20 hit the diamond icon and
		// added two.
		Menu ("tap:100,20", "frames:1");
		Assert.Equal (12, Save.diamonds);
	}

	[Fact]
	public void IconTapsUnlockPlanesAndGiveFunds () {
		// The stored indexIcon picks which icon the hangar shows. The tap on it unlocks plane 2
		// and moves the bridge on to icon6.
		PlayerPrefs.SetInt ("indexIcon", 5);
		Menu ("ButtonHanger", "tap:200,100", "frames:1");
		Assert.Equal (1, Save.planeSave [2].state);
		Assert.Equal ("icon6", Adunion4Unity.Instance.curIconName);

		PlayerPrefs.SetInt ("indexIcon", 15);
		// Showing icon15 by hand with indexIcon at 15: the first tap unlocks plane 4 and moves on
		// to icon16, and the next tap raises funds from 10,000 to 30,000.
		Adunion4Unity.Instance.ShowVideoIcon ("icon15", "14", 95, 20, 289, 199, false);
		Steps ("tap:200,100", "frames:1");
		Assert.Equal (1, Save.planeSave [4].state);
		Assert.Equal ("icon16", Adunion4Unity.Instance.curIconName);
		Steps ("tap:200,100", "frames:1");
		Assert.Equal (30000, Save.funds);

		// With reward set to 100, the two REWORLD icons together take funds from 30,000 to 30,500.
		// The last one leaves no icon name.
		GameControl.reward = 100;
		Adunion4Unity.Instance.ShowVideoIcon ("REWORLD5", "14", 95, 20, 289, 199, false);
		Steps ("tap:200,100", "frames:1");
		Adunion4Unity.Instance.ShowVideoIcon ("REWORLD2", "14", 95, 20, 289, 199, false);
		Steps ("tap:200,100", "frames:1");
		Assert.Equal (30500, Save.funds);
		Assert.Equal (string.Empty, Adunion4Unity.Instance.curIconName);
	}

	[Fact]
	public void IconCountsDownAndTapsOutsideMissIt () {
		PlayerPrefs.SetInt ("indexIcon", 1);
		// A tap at 10,500 is far from the icon and leaves indexIcon at 1. The tap on it raises the
		// index to 2 but does not yet unlock plane 2; it only logs how many more ads are needed.
		Menu ("ButtonHanger", "tap:10,500", "frames:1");
		Assert.Equal (1, PlayerPrefs.GetInt ("indexIcon"));
		Steps ("tap:200,100", "frames:1");
		Assert.Equal (2, PlayerPrefs.GetInt ("indexIcon"));
		Assert.Equal (0, Save.planeSave [2].state);
		Assert.Contains ("Watch 4 ads and get P-40 fighters", log.ToString ());

		Adunion4Unity.Instance.ShowVideoIcon ("REWORLD5", "14", 95, 20, 289, 199, false);
		// Even a missed tap clears the REWORLD icon.
		Steps ("tap:10,500");
		Assert.Equal (string.Empty, Adunion4Unity.Instance.curIconName);
	}

	[Fact]
	public void FullScreenAdComesAfterItsDelay () {
		// The ad is not shown when asked for, only once 12 frames have passed. After
		// showDelayOver, another 12 frames bring ad 12.
		Adunion4Unity.Instance.ShowFullScreenAd ("10");
		Assert.DoesNotContain ("full-screen ad 10 shown", log.ToString ());
		Steps ("frames:12");
		Assert.Contains ("full-screen ad 10 shown", log.ToString ());
		AdVedioCallBack.Instance.showDelayOver ();
		Steps ("frames:12");
		Assert.Contains ("full-screen ad 12 shown", log.ToString ());
	}

	[Fact]
	public void PauseTimerAdAndAdFree () {
		Adunion4Unity ads = Adunion4Unity.Instance;
		// The pause timer's ad 11 arrives after more than 240 frames but within 260.
		AdVedioCallBack.Instance.stratPauseTimer ();
		Steps ("frames:240");
		Assert.DoesNotContain ("full-screen ad 11 shown", log.ToString ());
		Steps ("frames:20");
		Assert.Contains ("full-screen ad 11 shown", log.ToString ());

		// Stopping the timer and going ad-free keep every ad away for 300 frames. A split count of
		// 2 proves ad 11 appeared once in the whole log.
		AdVedioCallBack.Instance.stratPauseTimer ();
		AdVedioCallBack.Instance.stopPauseTimer ();
		ads.SetAdFree ();
		ads.ShowFullScreenAd ("10");
		Steps ("frames:300");
		Assert.DoesNotContain ("full-screen ad 10 shown", log.ToString ());
		Assert.Equal (2, log.ToString ().Split ("full-screen ad 11 shown").Length);
	}

	[Fact]
	public void HandleResultRunsTheWaitingRewardOnce () {
		Menu ();
		int runs = 0;
		// Results "0" and empty do not run the waiting callback. The first "1" runs it and a
		// second "1" does not, so it is used once. extraVideoCallback then adds 1,000 to the
		// starting 10,000 funds.
		AdVedioCallBack.Instance.SetCallback (() => runs++);
		AdVedioCallBack.Instance.handleResult ("0");
		AdVedioCallBack.Instance.handleResult (string.Empty);
		Assert.Equal (0, runs);
		AdVedioCallBack.Instance.handleResult ("1");
		AdVedioCallBack.Instance.handleResult ("1");
		Assert.Equal (1, runs);
		AdVedioCallBack.Instance.extraVideoCallback ();
		Assert.Equal (11000, Save.funds);
	}

	[Fact]
	public void DialogsShareLogsAndHelpers () {
		Adunion4Unity ads = Adunion4Unity.Instance;
		ads.Toast ("hi");
		ads.ShowVideoRewardDlg (7);
		ads.ExitGame ();
		ads.FbShare ();
		ads.Pay (3, "pack");
		ads.plusLog (5);
		string text = log.ToString ();
		Assert.Contains ("alert: hi", text);
		Assert.Contains ("Gold: 7", text);
		Assert.Contains ("exit dialog: Are you sure exit game?", text);
		Assert.Contains ("share dialog shown", text);
		Assert.Contains ("charge 3 not paid", text);
		Assert.Contains ("+++ 5", text);
		Assert.Equal ("abc", ads.dealText ("abc"));
		// The fake server time equals local wall-clock Unix seconds plus the local UTC offset,
		// within two seconds either way.
		Assert.InRange (ads.getFakeServerTime () - DateTimeOffset.Now.ToUnixTimeSeconds () - (long)TimeZoneInfo.Local.GetUtcOffset (DateTime.Now).TotalSeconds, -2, 2);

		// A root with one child named wing: the child log lists root then wing, HideChildeByName
		// deactivates wing, and the component log starts with Transform.
		GameObject root = new GameObject ("root");
		new GameObject ("wing").transform.SetParent (root.transform, false);
		ads.LogGOsChildsName (root);
		Assert.Contains ("has childs as follow: \nroot\nwing", log.ToString ());
		ads.HideChildeByName (root, new[] { "wing" });
		Assert.False (root.transform.GetChild (0).gameObject.activeSelf);
		ads.LogComponetsName (root);
		Assert.Contains ("has components as follow: \nUnityEngine.Transform", log.ToString ());
	}
}
