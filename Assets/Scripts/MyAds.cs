/*
 * Runs the banner and interstitial request methods on Start and, each frame, loads the scene at
 * build index 1 when Escape is released, which Unity also reports for the Android back button. An
 * interstitial close writes a status to msg and requests the next one, and a reward load failure
 * only writes a status.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using GoogleMobileAds.Api;

public class MyAds : MonoBehaviour {
	public Text msg;

	//ad ids
	private string adBannerId = "INSERT_BANNER_AD_UNIT_ID_HERE";
	private string adInterstitialId = "INSERT_INTERSTITIAL_AD_UNIT_ID_HERE";
	private string adRewardId = "INSERT_REWARD_AD_UNIT_ID_HERE";

	// Use this for initialization
	void Start () {
		RequestBanner ();
		RequestInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape)) {
			SceneManager.LoadScene (1);
		}
	}

	#region Banner Ads

	public void RequestBanner() {
	}

	public void ShowBanner () {
	}

	public void HideBanner () {
	}
	#endregion

	#region Interstitial
	//Interstitial Ads
	public void RequestInterstitial() {
	}

	public void ShowInterstitial () {
	}

	void HandleInterstitialClosed (object sender, EventArgs args) {
		msg.text = "Interstitial Closed";

		RequestInterstitial ();
	}
	#endregion

	#region Reward

	//Reward Ads
	void RequestRewardBasedVideo() {
	}

	public void ShowRewardBasedVideo () {
	}

	void HandleRewardBasedVideoFailedToLoad (object sender, EventArgs args) {
		msg.text = "Reward Based Video Failed To Load";
    }
	#endregion
}
