/*
 * Each test builds the menu scene through GameTest.Menu and feeds scripted steps to Scenes.Step:
 * button names with optional arguments, tap, frames, set and key. It then checks MenuControl's
 * fields, the save in GameData, PlayerPrefs and the captured log. A Restart inside a test models a
 * new start of the app on the same data path, so the save file and PlayerPrefs carry over. Timers
 * are tested by writing tick times relative to UtcNow into the save and letting frames pass.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The menu's jobs, through the menu scene as the example builds it.
public class MenuTests : GameTest {
	/// <summary>
	/// In DateTime ticks of 100 ns, the unit the tests write into fuelTime, finishTime and
	/// upgradeTime.
	/// </summary>
	static long Now {
		get { return DateTime.UtcNow.Ticks; }
	}

	[Fact]
	public void StartShowsAFreshSaveThenTheSavedOne () {
		// A fresh save shows 10,000 funds, 10 gold, full fuel of 10 and the F-15E. The menu also
		// shows the DIAMOND icon and puts the player model in its menu pose with gear down.
		MenuControl mc = Menu ();
		Assert.Equal ("10,000", mc.textFund.text);
		Assert.Equal ("10", mc.textDiamond.text);
		Assert.Equal ("10/10", mc.textFuel.text);
		Assert.True (Up (mc.canvasMain));
		Assert.Equal ("DIAMOND", Adunion4Unity.Instance.curIconName);
		Assert.Equal ("F-15E", mc.textModel.text);
		Assert.True (mc.player.isMenu && mc.player.gearDown);

		Save.funds = 1234;
		GameData.SaveGame ();
		PlayerPrefs.SetInt ("PlaneID", 2);
		// Restart drops the loaded save and the bridge but keeps wos.bin and PlayerPrefs, so the
		// second menu must load them; PlaneID 2 then shows the F-16.
		Restart ();
		mc = Menu ();
		Assert.Equal ("1,234", mc.textFund.text);
		Assert.Equal ("F-16", mc.textModel.text);
	}

	[Fact]
	public void TimersBringFuelAndFinishBuildsAndUpgrades () {
		MenuControl mc = Menu ();
		// Each time is one tick in the past, so every timer is due within 30 frames. Fuel goes
		// from 5 to 6, the build state goes from 2 to 1, and upgrade 2 goes from state 2 to 0 with
		// its stage raised from 0 to 1.
		Save.fuel = 5;
		Save.fuelTime = Now - 1;
		Save.planeSave [0].state = 2;
		Save.planeSave [0].finishTime = Now - 1;
		Save.planeSave [1].upgradeState [2] = 2;
		Save.planeSave [1].upgradeTime [2] = Now - 1;
		Steps ("frames:30");
		Assert.Equal (6, Save.fuel);
		Assert.Equal ("6/10", mc.textFuel.text);
		Assert.Equal (1, Save.planeSave [0].state);
		Assert.Equal (0, Save.planeSave [1].upgradeState [2]);
		Assert.Equal (1, Save.planeSave [1].upgradeStage [2]);
	}

	[Fact]
	public void FuelIsCappedAndTimersNotDueWait () {
		Menu ();
		Save.fuel = 9;
		// Fuel of 9 that is three periods overdue still stops at 10, and fuelTime moves into the
		// future. Build and upgrade times 36,000,000,000 ticks ahead, one hour, stay untouched.
		Save.fuelTime = Now - 3 * GameData.fuelTicks;
		Save.planeSave [0].state = 2;
		Save.planeSave [0].finishTime = Now + 36000000000;
		Save.planeSave [0].upgradeState [1] = 2;
		Save.planeSave [0].upgradeTime [1] = Now + 36000000000;
		Steps ("frames:30");
		Assert.Equal (10, Save.fuel);
		Assert.True (Save.fuelTime > Now);
		Assert.Equal (2, Save.planeSave [0].state);
		Assert.Equal (0, Save.planeSave [0].upgradeStage [1]);
	}

	[Fact]
	public void CampaignsScreenShowsCompletion () {
		MenuControl mc = Menu ();
		// All of campaign 1 passed and one of campaign 0's ten missions give 100% and 10%.
		Array.Fill (Save.campaignSave [1].missionState, 1);
		Save.campaignSave [0].missionState [0] = 1;
		Steps ("ButtonCampaigns");
		Assert.Equal ("Campaigns", mc.textTitle.text);
		Assert.True (Up (mc.canvasCampaign) && !Up (mc.canvasMain));
		Assert.Equal ("10%", mc.textPercent [0].text);
		Assert.Equal ("100%", mc.textPercent [1].text);
	}

	[Fact]
	public void MissionSelectShowsDotsPanelTextAndPicture () {
		MenuControl mc = Menu ();
		// Mission 0 passed and mission 1 at state 0 put the selection on index 1. That mission
		// shows as Mission 2 with the unlocked panel and its own picture.
		Save.campaignSave [1].missionState [0] = 1;
		Save.campaignSave [1].missionState [1] = 0;
		Steps ("ButtonCampaign:1");
		Assert.Equal ("Campaign 1", mc.textTitle.text);
		Assert.Equal (1, mc.missionID [1]);
		Assert.Equal (30, mc.dotsMission.Length);
		Assert.Equal (1.5f, mc.dotsMission [1].transform.localScale.x);
		Assert.True (Up (mc.menuUnlocked) && !Up (mc.menuLocked));
		Assert.Equal ("Mission 2", mc.menuMission.textDescript.text);
		Assert.Same (mc.menuMission.missionPics.picsCamp01 [1], mc.menuMission.missionPics.missionPic.sprite);

		// A 200-pixel drag leftward between the drag steps moves on to index 2. It is locked,
		// costs 5 gold, and shows the next picture.
		Steps ("tap:600,300", "MissionDragBegin", "tap:400,300", "MissionDragEnd");
		Assert.Equal (2, mc.missionID [1]);
		Assert.True (Up (mc.menuLocked));
		Assert.Equal ("5", mc.textUnlockGold.text);
		Assert.Equal ("Mission 3", mc.menuMission.textDescript.text);
		Assert.Same (mc.menuMission.missionPics.picsCamp01 [2], mc.menuMission.missionPics.missionPic.sprite);

		Steps ("ButtonMissionR");
		Assert.Equal ("Mission 4", mc.menuMission.textDescript.text);
		Assert.Same (mc.menuMission.missionPics.picsCamp01 [3], mc.menuMission.missionPics.missionPic.sprite);
	}

	[Fact]
	public void MissionSelectStopsAtBothEnds () {
		// ButtonMissionL at index 0 stays at 0, and ButtonMissionR at index 9, the last of
		// campaign 0's ten, stays at 9.
		MenuControl mc = Menu ("ButtonCampaign:0", "ButtonMissionL");
		Assert.Equal (0, mc.missionID [0]);
		mc.missionID [0] = 9;
		Steps ("ButtonMissionR");
		Assert.Equal (9, mc.missionID [0]);
	}

	[Fact]
	public void UnlockMissionWithGoldOrAskForGold () {
		// Unlocking mission 0 of campaign 2 takes 5 of the 10 gold, counts it as spent and sets
		// the state to 0. With only 4 gold, the next unlock leaves mission 1 at -1 and opens the
		// gold dialog.
		MenuControl mc = Menu ("ButtonCampaign:2", "ButtonUnlockMission");
		Assert.Equal (5, Save.diamonds);
		Assert.Equal (5, Save.totalGoldSpent);
		Assert.Equal (0, Save.campaignSave [2].missionState [0]);
		Assert.True (Up (mc.menuUnlocked));

		Save.diamonds = 4;
		Steps ("ButtonMissionR", "ButtonUnlockMission");
		Assert.Equal (-1, Save.campaignSave [2].missionState [1]);
		Assert.True (Up (mc.dialog) && Up (mc.buttonDialDiam));
		Assert.Equal ("Not Enough Gold", mc.dialogTitle.text);
	}

	// The first missions of a campaign passed, as the mission scene leaves them, then the next start.
	MenuControl AfterMission (int gameMode, int passed) {
		// Init gives a fresh save, and each passed step records one mission as passed. Clearing
		// gameSave makes the menu start again from the stored data, and 80 frames let the reward
		// sequence begin.
		GameData.Init ();
		for (int i = 0; i < passed; i++) Steps ("passed:" + gameMode + "," + i);
		GameData.gameSave = null;
		return Menu ("frames:80");
	}

	[Fact]
	public void RewardSequenceGivesGoldUnlocksSceneAndGoesOn () {
		// Five of campaign 0's ten missions passed: gold goes from 10 to 20, the reward reads 50%,
		// and MissionPassed is reset to 0. After two dialogs, selection lands on mission 5, the
		// first not passed, and the mission screen opens once the state returns to 0.
		MenuControl mc = AfterMission (0, 5);
		Assert.Equal (20, Save.diamonds);
		Assert.Equal ("Campaign Reward", mc.dialogTitle.text);
		Assert.Equal ("50% completed", mc.textRewardPercent.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("MissionPassed"));

		Steps ("ButtonCancel");
		Assert.Equal ("Scene Unlocked", mc.dialogTitle.text);
		Assert.Equal (1, Save.sceneUnlock [1]);
		Steps ("ButtonCancel", "frames:35");
		Assert.Equal (5, mc.missionID [0]);
		Steps ("frames:50");
		Assert.Equal (0, mc.rewardState);
		Assert.True (Up (mc.canvasMission));
	}

	[Fact]
	public void RewardStatesRateDialogAndEndOfTraining () {
		MenuControl mc = AfterMission (1, 5);
		Assert.Equal ("Rate Us", mc.dialogTitle.text);
		Assert.Equal (6, mc.rewardState);
		Steps ("ButtonRate", "frames:35");
		Assert.Contains ("OpenURL market://", log.ToString ());
		Assert.Equal (3, mc.rewardState);

		Restart ();
		// All ten of campaign 0 passed give 20 more gold, 10 to 30, and unlock scene 2. The
		// sequence then ends on the campaigns screen instead of a mission.
		mc = AfterMission (0, 10);
		Assert.Equal (30, Save.diamonds);
		Steps ("ButtonCancel", "ButtonCancel", "frames:35", "frames:50");
		Assert.Equal (1, Save.sceneUnlock [2]);
		Assert.True (Up (mc.canvasCampaign));
		Assert.Equal ("Campaigns", mc.textTitle.text);
	}

	[Fact]
	public void SurvivalSceneSelect () {
		MenuControl mc = Menu ();
		// With only scene 0 unlocked, the first of six pictures is its own and scene 1 shows the
		// locked picture.
		Save.sceneUnlock [0] = 1;
		Steps ("ButtonSurvival:10");
		Assert.Equal ("Survival", mc.textTitle.text);
		Assert.True (Up (mc.canvasScene));
		Assert.Equal (6, mc.dotsScene.Length);
		Assert.Same (mc.picsScene [0], mc.imageScene [0].sprite);
		Assert.Same (mc.picsLocked, mc.imageScene [1].sprite);
		Assert.True (Up (mc.panelSceneUnlocked));

		// Scrolling to -600 between the drag steps selects map 1, which is locked. ToggleSky:2
		// then sets the sky.
		Steps ("SceneDragBegin", "set:scrollScene=-600", "SceneDragEnd", "ToggleSky:2");
		Assert.Equal (1, mc.mapID);
		Assert.True (Up (mc.panelSceneLocked) && !Up (mc.panelSceneUnlocked));
		Assert.Equal (2, mc.skyID);
	}

	[Fact]
	public void HangarBrowsesPlanes () {
		// Right goes to the F-16 and enlarges its dot to 1.5. Two Lefts from index 1 end at 0, so
		// browsing stops at the first plane instead of wrapping, and DragBegin sets dragPlane.
		MenuControl mc = Menu ("ButtonHanger");
		Assert.Equal ("Hangar", mc.textTitle.text);
		Assert.True (Up (mc.canvasHanger) && Up (mc.buttonRight));
		Assert.Equal (13, mc.dots.Length);
		Steps ("ButtonRight");
		Assert.Equal ("F-16", mc.textModel.text);
		Assert.Equal (1.5f, mc.dots [1].transform.localScale.x);
		Steps ("ButtonLeft", "ButtonLeft", "DragBegin");
		Assert.Equal ("F-15E", mc.textModel.text);
		Assert.Equal (0, mc.hanger_i);
		Assert.True (mc.dragPlane);
	}

	[Fact]
	public void BuyPlaneThenFinishItWithGold () {
		// The first plane costs the whole 10,000 funds and enters state 2 while it is being built.
		// Finishing with gold takes finishBD, at least 1, from the 10 gold and sets state 1.
		MenuControl mc = Menu ("ButtonHanger", "ButtonBuyPlane");
		Assert.Equal ("Buy Plane", mc.dialogTitle.text);
		Assert.True (Up (mc.buttonDialBuy));
		Steps ("ButtonDialBuy");
		Assert.Equal (0, Save.funds);
		Assert.Equal (10000, Save.totalFundsSpent);
		Assert.Equal (2, Save.planeSave [0].state);
		Assert.True (Up (mc.panelFinish) && !Up (mc.dialog));

		Steps ("ButtonBuyFin");
		Assert.True (mc.finishBD >= 1);
		Assert.Equal (10 - mc.finishBD, Save.diamonds);
		Assert.Equal (1, Save.planeSave [0].state);
		Assert.True (Up (mc.panelUpgrade) && !Up (mc.panelFinish));
	}

	[Fact]
	public void NotEnoughFundsOrGoldOpensTheirDialogs () {
		// The plane after ButtonRight costs more than the starting 10,000. With no gold, finishing
		// opens the gold dialog; with no funds, an upgrade opens the funds dialog, and nothing in
		// planeSave [2] changes.
		MenuControl mc = Menu ("ButtonHanger", "ButtonRight", "ButtonBuyPlane");
		Assert.Equal ("Not Enough Funds", mc.dialogTitle.text);
		Assert.True (Up (mc.buttonDialFund));
		Save.diamonds = 0;
		mc.finishBD = 1;
		Steps ("ButtonBuyFin");
		Assert.Equal ("Not Enough Gold", mc.dialogTitle.text);
		Assert.Equal (0, Save.planeSave [2].state);
		Save.planeSave [2].state = 1;
		Save.funds = 0;
		Steps ("ButtonBuyUpgrade:0");
		Assert.Equal ("Not Enough Funds", mc.dialogTitle.text);
		Assert.Equal (0, Save.planeSave [2].upgradeState [0]);
	}

	[Fact]
	public void UpgradeBuyFinishAndGold () {
		// Upgrade 0 costs 5,000 of the 10,000 and sits in state 2 while it runs. After the gold
		// finish and the gold buy of upgrade 1, only finishUD [0] has left the gold, and stages 0
		// and 1 have each reached 1.
		Menu ();
		Save.planeSave [0].state = 1;
		MenuControl mc = MenuControl.instance;
		Steps ("ButtonHanger", "ButtonUpgrade");
		Assert.Equal ("Upgrade", mc.textTitle.text);
		Assert.True (Up (mc.menuUpgrade) && Up (mc.buttonUpgradeBuy [0]));
		Assert.Equal ("5,000", mc.textUPrice [0].text);
		Steps ("ButtonBuyUpgrade:0");
		Assert.Equal (5000, Save.funds);
		Assert.Equal (2, Save.planeSave [0].upgradeState [0]);
		Assert.True (Up (mc.buttonUpgradeFin [0]));
		Steps ("ButtonUpgradeFin:0", "ButtonBuyUpgradeGold:1");
		Assert.Equal (10 - mc.finishUD [0], Save.diamonds);
		Assert.Equal (new[] { 1, 1, 0, 0 }, Save.planeSave [0].upgradeStage);
		Assert.Equal ("2/20", mc.textUFinished [0].text);
	}

	[Fact]
	public void StartMissionPaysFuelSavesAndLoadsScene () {
		// Starting in mode 30 takes 3 fuel, 10 to 7, stores GameMode and writes Mission.dat before
		// any scene change. 360 frames later, scene 2 is requested with the first tip shown.
		Menu ();
		Save.planeSave [0].state = 1;
		MenuControl mc = MenuControl.instance;
		Steps ("ButtonHanger", "ButtonStart");
		Assert.Equal (7, Save.fuel);
		Assert.Equal (30, PlayerPrefs.GetInt ("GameMode"));
		Assert.True (File.Exists (dataPath + "/Mission.dat"));
		Steps ("frames:360");
		Assert.Equal (2, SceneManager.requestedScene);
		Assert.Equal (mc.menuText.tips [0], mc.textTips.text);

		// A direct LoadMission call puts gameMode back to 30 and records a replay.
		mc.gameMode = 0;
		mc.LoadMission ();
		Assert.Equal (30, mc.gameMode);
		Assert.Equal (1, PlayerPrefs.GetInt ("Replay"));
	}

	[Fact]
	public void StartMissionWithoutFuelAsksForFuel () {
		MenuControl mc = Menu ("ButtonHanger");
		// With 2 of the 3 fuel needed, nothing is taken or written and the dialog names the need.
		Save.fuel = 2;
		Steps ("ButtonStart");
		Assert.Equal (2, Save.fuel);
		Assert.Equal ("You need 3 fuel to start this mission.", mc.dialogDesc.text);
		Assert.False (File.Exists (dataPath + "/Mission.dat"));
	}

	[Fact]
	public void FuelDialogVideoAndRefill () {
		MenuControl mc = Menu ();
		// From 5 fuel, a video adds one. The two dialog steps show the no-video text and then
		// restore the dialog, and the refill tops up to 10 for 5 gold.
		Save.fuel = 5;
		Steps ("ButtonFuel");
		Assert.Equal ("Fuel", mc.dialogTitle.text);
		Assert.True (Up (mc.buttonDialFuel) && Up (mc.textTime));
		Steps ("ShowRewardedAd");
		Assert.Equal (6, Save.fuel);
		Assert.Equal ("One more fuel in your tank.", mc.dialogDesc.text);
		Steps ("DialogNoFill");
		Assert.Equal ("No video available right now.", mc.dialogDesc.text);
		Steps ("DialogFill", "ButtonRefill");
		Assert.Equal (10, Save.fuel);
		Assert.Equal (5, Save.diamonds);
		Assert.True (Up (mc.buttonDialFuelFull) && !Up (mc.buttonDialFuel));
	}

	[Fact]
	public void FuelRulesAtTheTopAndWithoutGold () {
		// At a full tank of 10, a video adds nothing and says so. Refilling from 3 with 4 gold is
		// refused and leaves fuel at 3.
		MenuControl mc = Menu ("ShowRewardedAd");
		Assert.Equal (10, Save.fuel);
		Assert.Equal ("Your tank is full now.", mc.dialogDesc.text);
		Save.fuel = 3;
		Save.diamonds = 4;
		Steps ("ButtonRefill");
		Assert.Equal (3, Save.fuel);
		Assert.Equal ("Not Enough Gold", mc.dialogTitle.text);
	}

	[Fact]
	public void StoreShowsTabsAndUnpaidPurchaseGrantsNothing () {
		// The store opens on the funds tab. Product 6 goes to billing, which logs it as not paid,
		// so neither funds nor the ad-free key change.
		MenuControl mc = Menu ("ButtonStore:1");
		Assert.Equal ("Store", mc.textTitle.text);
		Assert.True (Up (mc.canvasStore) && Up (mc.scrollFund) && !Up (mc.scrollDiamond));
		Assert.True (mc.toggleFund.isOn);
		Assert.Equal ("US$4.99", mc.textPrice [14].text);
		Steps ("ButtonBuyProduct:6", "frames:5");
		Assert.Contains ("[billing] charge 6 not paid", log.ToString ());
		Assert.Equal (10000, Save.funds);
		Assert.False (PlayerPrefs.HasKey ("IS_ADS_FREE"));
	}

	[Fact]
	public void ProductsGrantedBehindAPayment () {
		// Grants as a paid result would. Product 0 gives 20 gold, 10 to 30, and product 8 gives
		// $150,000, 10,000 to 160,000. Product 14 gives 250 gold and $250,000, so gold earned is
		// 20 + 250 = 270; product 15 adds no gold and only sets isAds.
		MenuControl mc = Menu ();
		mc.buyProduceSuccess (0);
		Assert.Equal (30, Save.diamonds);
		Assert.Equal ("You got 20 gold.", mc.dialogDesc.text);
		mc.buyProduceSuccess (8);
		Assert.Equal (160000, Save.funds);
		Assert.Equal ("You got $150,000 funds.", mc.dialogDesc.text);
		mc.buyProduceSuccess (14);
		Assert.Equal ("You got 250 gold and $250,000 funds.", mc.dialogDesc.text);
		Assert.Equal (270, Save.totalGoldEarned);
		Assert.Equal ("Purchase", mc.dialogTitle.text);
		Assert.False (Save.isAds);
		mc.buyProduceSuccess (15);
		Assert.True (Save.isAds);
		Assert.Equal (280, Save.diamonds);
	}

	[Fact]
	public void VideosForFundsAndGold () {
		// Each video adds 5,000 funds and 5 gold.
		Menu ("playVedioForFunds", "playVedioForDiamonds");
		Assert.Equal (15000, Save.funds);
		Assert.Equal (15, Save.diamonds);
	}

	[Fact]
	public void SettingsAreKeptOnBackAndReadOnStart () {
		// Settings chosen here are kept when ButtonBack leaves the screen, since after Restart the
		// new menu shows them in its toggles and bar. ToggleTouch:true shows up as the second
		// control mode.
		MenuControl mc = Menu ("ButtonSettings", "ToggleTouch:true", "ToggleInvertY:true", "ToggleIGM:true", "ToggleRPM:false", "ToggleAudio:false");
		Assert.Equal ("Settings", mc.textTitle.text);
		Assert.True (Up (mc.canvasSetting) && mc.toggleSettings [0].isOn);
		Assert.False (Up (mc.panelSettings [1]));
		Steps ("set:barVolume=0.3", "BarVolume", "ButtonBack");
		Assert.Equal (0.3f, mc.menu_music.volume);

		Restart ();
		mc = Menu ();
		Assert.True (mc.toggleCMode [1].isOn && mc.toggleInvertY.isOn && mc.toggleIGM.isOn);
		Assert.False (mc.toggleRPM.isOn);
		Assert.Equal (0.3f, mc.barVolume.value);
	}

	[Fact]
	public void StatsShowTheSaveTotals () {
		MenuControl mc = Menu ();
		Save.planeKills = 7;
		Save.totalDistance = 12.34f;
		Save.totalFundsSpent = 2500;
		Steps ("ButtonStats");
		Assert.Equal ("Stats", mc.textTitle.text);
		Assert.True (Up (mc.canvasStats));
		string[] lines = mc.textStats.text.Split ('\n');
		Assert.Equal ("12.3 km", lines [2]);
		Assert.Equal ("7", lines [6]);
		Assert.Equal ("$2,500", lines [16]);
		Assert.Equal (1, mc.jsInterface.init);
	}

	[Fact]
	public void BackQuitDialogYesCancelAndRate () {
		// Escape from Campaigns returns to the main screen and shows the DIAMOND icon again, and a
		// full-screen ad follows within 15 frames. Escape on the main screen opens the Quit
		// dialog.
		MenuControl mc = Menu ("ButtonCampaigns", "key:Escape");
		Assert.True (Up (mc.canvasMain));
		Assert.Equal (string.Empty, mc.textTitle.text);
		Assert.Equal ("DIAMOND", Adunion4Unity.Instance.curIconName);
		Steps ("frames:15");
		Assert.Contains ("full-screen ad 10 shown", log.ToString ());
		Steps ("key:Escape");
		Assert.Equal ("Quit", mc.dialogTitle.text);
		Assert.True (Up (mc.buttonDialQuit));
		Steps ("ButtonCancel");
		Assert.False (Up (mc.dialog));
		Steps ("ButtonYes", "ButtonRate");
		Assert.True (File.Exists (dataPath + "/wos.bin"));
		Assert.Contains ("[Application] Quit", log.ToString ());
		Assert.Contains ("OpenURL market://", log.ToString ());
	}

	[Fact]
	public void BackWalksEveryScreenToTheMain () {
		// Back from the upgrade screen walks Hangar, Training, Campaigns and then the main screen,
		// which has an empty title.
		MenuControl mc = Menu ("ButtonCampaigns", "ButtonCampaign:0", "ButtonMission", "ButtonUpgrade");
		string[] titles = { "Hangar", "Training", "Campaigns", string.Empty };
		foreach (string title in titles) {
			Steps ("ButtonBack");
			Assert.Equal (title, mc.textTitle.text);
		}
		// Hardcore Survival with scene 3, then upgrade and two Backs, returns to that scene screen
		// with map 3 still selected.
		Steps ("ButtonSurvival:20", "ButtonScene:3", "ButtonUpgrade", "ButtonBack", "ButtonBack");
		Assert.Equal ("Hardcore Survival", mc.textTitle.text);
		Assert.Equal (3, mc.mapID);
		Steps ("ButtonBack", "ButtonStore:0", "ButtonBack");
		Assert.True (Up (mc.canvasMain) && !Up (mc.canvasStore));
	}

	[Fact]
	public void AchievementsAndLeaderboardAfterSignIn () {
		// The sign-in succeeds at once, so both screens open after it.
		Menu ("ButtonAchievement", "ButtonLeaderboard");
		Assert.Contains ("signed in", log.ToString ());
		Assert.Contains ("achievements shown", log.ToString ());
		Assert.Contains ("leaderboard shown", log.ToString ());
	}
}
