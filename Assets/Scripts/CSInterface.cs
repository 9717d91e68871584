/*
 * Routes game calls for ads, cloud save and sign-in. Start clears the reward retry counter, runs
 * the ad request methods, hides the banner and begins authentication through Unity's Social API. A
 * failed reward load arms a countdown that FixedUpdate turns into a new reward request, and each
 * closed ad requests the next one. The save calls keep the play time as hours, minutes and
 * seconds, along with the progress and the save bytes, in fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

using System;

public class CSInterface : MonoBehaviour {
	public Text msg;

	byte[] savedata;
	private int hh;
	private int mm;
	private int ss;

	private float totalPercent;

	private int requestCountdown;

	//ad ids
	private string adBannerId = "INSERT_BANNER_AD_UNIT_ID_HERE";
	private string adInterstitialId = "INSERT_INTERSTITIAL_AD_UNIT_ID_HERE";
	private string adRewardId = "INSERT_REWARD_AD_UNIT_ID_HERE";

    // Use this for initialization

    void Start () {
		UnityEngine.Debug.Log ("CSInterface.Start");

		//init reqAds
		requestCountdown = 0;

		//admob
		RequestBanner ();
		RequestInterstitial ();
		csHideBanner ();

		//video reward
		RequestReward ();

		//GPS
		Social.localUser.Authenticate(success => {
		});
    }

	/// <summary>
	/// Counts fixed steps, not seconds: 600 steps are 12 seconds at Unity's default 0.02 s fixed
	/// step. The request fires once, when the counter reaches 0, and a counter already at 0 does
	/// nothing.
	/// </summary>
	void FixedUpdate() {
		if (requestCountdown > 0) {
			requestCountdown--;
			if (requestCountdown == 0) {
				RequestReward();
			}
		}
	}

    #region Ads 

	public void RequestBanner() {

	}

	public void csShowBanner () {
	}

	public void csHideBanner () {
	}

    public void RequestInterstitial() {
	
    }

    public void csShowInterstitial () {
    }

    void HandleInterstitialClosed(object sender, EventArgs args) {
        RequestInterstitial();
    }

    //reward ads  
    public void RequestReward() {
		
    }

    public void csShowReward () {
    }

    public void HandleRewardClosed(object sender, EventArgs args) {
        RequestReward();
    }

    #endregion

    #region CF Save Game

    public void csCloudSaveUI () {

	}

	public void csSetTime (double playTime) {
		// The cast drops the fraction. For example, 3725.9 gives 3725 seconds, then hh = 1 with
		// 125 left, mm = 2 and ss = 5.
		long seconds = (int)playTime;

		hh = (int)(seconds / 3600.0);
		seconds -= hh * 3600;
		mm = (int)(seconds / 60.0);
		seconds -= mm * 60;
		ss = (int)seconds;
	}

	public void csSetProgress (float progress) {
		totalPercent = progress;
	}

	public void csSaveGame (byte[] data) {

		savedata = data;

		msg.text = "Opening SaveGame " + savedata.Length;
	}

	public void csLoadGame () {
		msg.text = "Opening LoadGame";
	}
	
	public void HandleRewarded(object sender) {
		SendMessage ("jsHandleReward");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender) {
		// A new failure restarts the wait at 600, even if a countdown is already running.
		requestCountdown = 600;
	}

    private void HandleShowResult()
    {

    }


    //GPS CALLBACKS

    public void OnSavedGameSelected() { }

    public void OnSavedGameOpened() {
        msg.text = "SaveGame Open";
    }

    public void OnSavedGameWritten() {
    }

    public void OnLoadGameOpened() {
    }

    public void OnLoadGameLoaded() {
    }
    #endregion
}
