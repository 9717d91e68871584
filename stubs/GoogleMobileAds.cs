// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): every load succeeds and raises
#pragma warning disable 67
// OnAdLoaded; Show raises the opening events and uses the ad up; Destroy logs. Not Google's code.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom }

	public enum Gender { Unknown, Male, Female }

	public class AdSize {
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public class AdRequest {
		public List<string> testDevices = new List<string> ();
		public List<string> keywords = new List<string> ();
		public Dictionary<string, string> extras = new Dictionary<string, string> ();
		public Gender gender;
		public DateTime? birthday;
		public bool? childDirected;

		public class Builder {
			AdRequest request = new AdRequest ();

			public Builder TagForChildDirectedTreatment (bool value) { request.childDirected = value; return this; }
			public Builder AddTestDevice (string id) { request.testDevices.Add (id); return this; }
			public Builder AddKeyword (string keyword) { request.keywords.Add (keyword); return this; }
			public Builder SetGender (Gender gender) { request.gender = gender; return this; }
			public Builder SetBirthday (DateTime birthday) { request.birthday = birthday; return this; }
			public Builder AddExtra (string key, string value) { request.extras [key] = value; return this; }
			public AdRequest Build () { return request; }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
		public string Message { get; set; }
	}

	public class Reward : EventArgs {
		public string Type { get; set; }
		public double Amount { get; set; }
	}

	public class InterstitialAd {
		protected bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdOpening;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<EventArgs> OnAdLeavingApplication;

		public InterstitialAd (string adUnitId) {
		}

		protected InterstitialAd () {
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded () {
			return loaded;
		}

		public virtual void Show () {
			loaded = false;
			if (OnAdOpening != null) OnAdOpening (this, EventArgs.Empty);
		}

		public virtual void Destroy () {
			loaded = false;
			UnityEngine.Debug.Log ("[ads] interstitial destroyed");
		}

		protected void Closed () {
			if (OnAdClosed != null) OnAdClosed (this, EventArgs.Empty);
		}
	}

	public class BannerView : InterstitialAd {
		public BannerView (string adUnitId, AdSize size, AdPosition position) {
		}

		public override void Show () {
			UnityEngine.Debug.Log ("[ads] banner shown");
		}

		public override void Destroy () {
			UnityEngine.Debug.Log ("[ads] banner destroyed");
		}
	}

	public class RewardBasedVideoAd : InterstitialAd {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<EventArgs> OnAdStarted;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			LoadAd (request);
		}

		public override void Show () {
			base.Show ();
			if (OnAdStarted != null) OnAdStarted (this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded (this, new Reward { Type = "reward", Amount = 1 });
			Closed ();
		}
	}
}
