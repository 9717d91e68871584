/*
 * Shows a test screen for the Google Mobile Ads library. OnGUI draws a frames-per-second readout,
 * seven stacked buttons that request or show a banner, an interstitial and a rewarded video, and a
 * label with the static outputMessage. Banner and interstitial objects are created fresh on each
 * request and held in fields, while the rewarded video uses the library's shared instance, whose
 * events Start subscribes once. Every load uses an AdRequest from createAdRequest, and the event
 * handlers only print to the log.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    private BannerView bannerView;
    private InterstitialAd interstitial;
    /// <summary>
    /// Assigned once in Start from RewardBasedVideoAd.Instance; the banner and interstitial fields
    /// stay null until their request button is pressed.
    /// </summary>
    private RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Smoothed frame time in seconds, updated in Update and turned into the fps readout in OnGUI.
    /// </summary>
    private float deltaTime = 0.0f;
    /// <summary>
    /// Write-only: other code sets the text, and OnGUI draws it in the bottom label each time it
    /// runs. Being static, it is shared by all instances.
    /// </summary>
    public static string OutputMessage
    {
        set { outputMessage = value; }
    }

    private static string outputMessage = string.Empty;

    private void Start()
    {
        // Subscribed once here rather than on each request, because the same instance serves every
        // rewarded-video load.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
    }

    /// <summary>
    /// Each frame moves deltaTime a tenth of the way toward the latest frame time. From 0.020 with
    /// a 0.030 frame it becomes 0.021, which OnGUI shows as 48 fps.
    /// </summary>
    private void Update() {
        // Calculate simple moving average for time to render screen. 0.1 factor used as smoothing
        // value.
        this.deltaTime += (Time.deltaTime - this.deltaTime) * 0.1f;
    }

    /// <summary>
    /// Runs for every GUI event, so layout and sizes are recomputed from Screen each time, and
    /// GUI.Button returns true only for the event in which the click happens.
    /// </summary>
    private void OnGUI() {
        GUIStyle style = new GUIStyle ();

        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        style.alignment = TextAnchor.LowerRight;
        // Font sizes scale with screen height: on a 1080 pixel tall screen the fps text is 64
        // pixels and the button text is 32.
        style.fontSize = (int) (Screen.height * 0.06);
        style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);

        float fps = 1.0f / this.deltaTime;
        string text = string.Format("{0:0.} fps", fps);
        GUI.Label (rect, text, style);

        GUI.skin.button.fontSize = (int) (0.03f * Screen.height);
        // Buttons are 80% wide and 10% tall, starting 10% from the left. Their tops step by 12.5%
        // of the height from 5% to 80%, leaving 2.5% gaps, and the output label sits at 92.5% with
        // half that height.
        Rect bannerRequestRect = new Rect(0.1f * Screen.width,
            0.05f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button(bannerRequestRect, "Request Banner")) {
            RequestBanner();
        }

        Rect bannerShowRect = new Rect(0.1f * Screen.width,
            0.175f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button(bannerShowRect, "Show Banner")) {
            // Does nothing before a Request Banner press, because bannerView is only assigned in
            // RequestBanner. Destroy below is the same.
            if (this.bannerView != null) this.bannerView.Show();
        }

        Rect bannerDestroyRect = new Rect(0.1f * Screen.width,
            0.3f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button(bannerDestroyRect, "Destroy Banner")) {
            if (this.bannerView != null) this.bannerView.Destroy();
        }

        Rect interstitialRect = new Rect(0.1f * Screen.width,
            0.425f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button (interstitialRect, "Request Interstitial")) {
            this.RequestInterstitial ();
        }

        Rect showInterstitialRect = new Rect(0.1f * Screen.width,
            0.55f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button (showInterstitialRect, "Show Interstitial")) {
            this.ShowInterstitial ();
        }

        Rect videoRect = new Rect(0.1f * Screen.width,
            0.675f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button(videoRect, "Request Rewarded Video")) {
            RequestRewardBasedVideo();
        }

        Rect showVideoRect = new Rect(0.1f * Screen.width,
            0.8f * Screen.height,
            0.8f * Screen.width,
            0.1f * Screen.height);

        if (GUI.Button(showVideoRect, "Show Rewarded Video")) {
            ShowRewardBasedVideo();
        }

        Rect outputLandingPadRect = new Rect(0.1f * Screen.width,
            0.925f * Screen.height,
            0.8f * Screen.width,
            0.05f * Screen.height);

        // outputMessage starts as an empty string, so the label is blank until OutputMessage is
        // set.
        GUI.Label(outputLandingPadRect, outputMessage);
    }

    /// <summary>
    /// Each press destroys the banner view held in bannerView, then creates a new top-positioned
    /// SmartBanner view with its own handlers in its place.
    /// </summary>
    void RequestBanner() {
        string adUnitId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
        // Destroyed first because the field is the only reference this script keeps; once the
        // field is reassigned, the old view could no longer be destroyed from here.
        if (this.bannerView != null) this.bannerView.Destroy();
        
        // Initialize BannerView
        this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        // Register for ad events.
        this.bannerView.OnAdLoaded += HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += HandleAdOpened;
        this.bannerView.OnAdClosed += HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += HandleAdLeftApplication;

		// Load a banner ad.
		this.bannerView.LoadAd(createAdRequest());
    }

    /// <summary>
    /// Each press destroys the previous InterstitialAd and creates a new one with its own handlers.
    /// ShowInterstitial shows it once IsLoaded reports true.
    /// </summary>
    void RequestInterstitial() {
        string adUnitId = "INSERT_ANDROID_INTERSTITIAL_AD_UNIT_ID_HERE";
        // As with the banner, the field holds the only reference, so the old ad is destroyed
        // before it is replaced.
        if (this.interstitial != null) this.interstitial.Destroy();

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd (adUnitId);

        // Register for ad events.
        this.interstitial.OnAdLoaded += HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += HandleInterstitialOpened;
        this.interstitial.OnAdClosed += HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;

        // Load an interstitial ad.
        this.interstitial.LoadAd(createAdRequest());
    }
         
    /// <summary>
    /// Builds a new request on each call, so the banner, interstitial and rewarded video all load
    /// with the same test devices, keyword, targeting values and extra.
    /// </summary>
    private AdRequest createAdRequest()
    {
        AdRequest.Builder builder = new AdRequest.Builder();

        // Tag the request for child-directed treatment (COPPA).
        builder.TagForChildDirectedTreatment(false);

        // Requests from devices listed with AddTestDevice receive test ads from the library.
        return builder.AddTestDevice("SIMULATOR")
                      .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")

                      // Bundle some Keywords for Google's better ad serving.
                      .AddKeyword("game")

                      // Set your gender if you are aware of it.
                      .SetGender(Gender.Male)

                      // Set your birthday if you are aware of it.
                      .SetBirthday(new DateTime(1985, 1, 1))

                      // Pass any additional parameters to Google.
                      .AddExtra("color_bg", "9B30FF")
                      .Build();
    }

    /// <summary>
    /// Unlike the banner and interstitial, nothing is created or destroyed here; the ad unit id
    /// goes with each LoadAd call on the shared instance from Start.
    /// </summary>
    private void RequestRewardBasedVideo() {
        string adUnitId = "INSERT_ANDROID_REWARD_BASED_VIDEO_AD_UNIT_ID_HERE";

        // Load the rewarded video ad.
        this.rewardBasedVideo.LoadAd(createAdRequest(), adUnitId);
    }

    private void ShowInterstitial() {
        // Tapping Show before a request or before the load finishes only logs a message. Show is
        // never called on an ad that isn't loaded.
        if (this.interstitial != null && this.interstitial.IsLoaded()) {
            this.interstitial.Show();
        } else {
            MonoBehaviour.print("Interstitial is not ready yet.");
        }
    }

    private void ShowRewardBasedVideo()
    {
        // No null check is needed, because Start assigns rewardBasedVideo before any OnGUI button
        // can be pressed.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet.");
        }
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received.");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the library's text for why the load failed.
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    void HandleAdClosing(object sender, EventArgs args)
    {
        print("HandleAdClosing event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region Interstitial callback handlers
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received.");
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("HandleInterstitialClosing event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                + args.Message);
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");
    }

    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        print("HandleRewardBasedVideoClosed event received");
    }

    /// <summary>
    /// Logs the reward's amount and type, so an amount of 10 with type coins prints as 10 coins;
    /// nothing is granted here.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print("HandleRewardBasedVideoRewarded event received for "
                    + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion
}
