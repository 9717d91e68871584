/*
 * Adunion4Unity creates this persistent component and registers its name with the Android ad
 * class. It holds one pending reward action for a rewarded video and runs it once when
 * handleResult receives "1", or right away in debug mode. It also delays full-screen ads with
 * coroutines, shows an ad after five untouched seconds of the pause timer, and each frame turns a
 * tap on the video icon into a reward flow chosen by curIconName. The icon chains advance the
 * PlayerPrefs counter "indexIcon" and show the next icon until a plane unlocks.
 */
using UnityEngine;
using System.Collections;

public class AdVedioCallBack : MonoBehaviour {
	 	private System.Action callback;
		private static AdVedioCallBack mInstance;
		public static AdVedioCallBack Instance
		{
				get{return mInstance;}
		}
		
		/// <summary>
		/// Instance is set only here, so it stays null until this component has awoken. A later
		/// instance would replace it.
		/// </summary>
		void Awake(){
			Debug.Log("+++AdVedioCallBack Awake: ");
	        mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		/// <summary>
		/// int.Parse throws on non-numeric text, and any number other than 1 is ignored. Clearing
		/// the callback after it runs means a repeated "1" grants nothing more.
		/// </summary>
		public void handleResult(string result){
				Debug.Log("+++AdVedioCallBack handleResult: " + result);
				if(!string.IsNullOrEmpty(result)){
					if(int.Parse(result) == 1){
						Debug.Log("+++AdVedioCallBack");
						if(callback != null){
							callback();
							callback = null;
						}
					}
				}
		}
		
		/// <summary>
		/// This replaces any pending action. In debug mode ShowVideoAd returns early, so the reward
		/// runs here instead and the callback is not cleared.
		/// </summary>
		public void SetCallback(System.Action action){
			callback = action;
			
			if(Adunion4Unity.Instance.isDebug){
				Debug.Log("+++ [Debug]VideoAd callback");
				callback();
			}
		}
		
		IEnumerator delayNomal(string index){
			Debug.Log ("+++ Ready To Show Nomal Delay");
			// WaitForSeconds uses scaled time, so while Time.timeScale is 0 the ad is never shown.
			yield return new WaitForSeconds (normalDelay);
			Adunion4Unity.Instance.AndroidFullAd (index);
		}
		
		IEnumerator delayOver(){
			Debug.Log ("+++ Ready To Show Over Delay");
			yield return new WaitForSeconds (overDelay);
			Adunion4Unity.Instance.AndroidFullAd ("12");
		}
		private float normalDelay = 0.2f;
		private float overDelay = 0.2f;
		
		public void showDelayFull(string index){
			StartCoroutine ("delayNomal", index);
		}
		
		public void showDelayOver(){
			StartCoroutine ("delayOver");
		}
		
		/// <summary>
		/// State for the pause ad. Update compares real time against timeAtPauseStart while isPause
		/// is set.
		/// </summary>
		private bool isPause = false;
		private float timeAtPauseStart = 0;
		public void stratPauseTimer(){
			Debug.Log ("+++ PauseAd Timer Started!");
			timeAtPauseStart = Time.realtimeSinceStartup;
			isPause = true;
		}
		
		public void stopPauseTimer(){
			Debug.Log ("+++ PauseAd Timer Stoped!");
			isPause = false;
		}
		
		void Update() {
			// Real time keeps counting when timeScale is 0. The ad fires once after more than 5 s
			// and then stops the timer.
			if (isPause && Time.realtimeSinceStartup - timeAtPauseStart > 5) {
				isPause = false;
				Adunion4Unity.Instance.AndroidFullAd ("11");
			}
			// Any touch restarts the wait. For example, a timer started at 10 s and touched at 13
			// s fires after 18 s.
			if (isPause && Input.touchCount > 0) {
				Debug.Log ("+++ PauseAd Timer Restarted!");
				timeAtPauseStart = Time.realtimeSinceStartup;
			}
			
			// The checks are independent, and the icon name picks the flow. With indexIcon 3,
			// "icon3" routes to ClickVedioFor2Plane.
			if (Adunion4Unity.Instance.CheckInVideoIconArea () && Input.touchCount > 0) {
				string t = Adunion4Unity.Instance.curIconName;
				if(t == "DIAMOND"){
					Debug.Log(t);
					DiamondAdd();
				}
				if(t == "REWORLD5"){
					Debug.Log(t);
					FundPlusFive();
				}
				if(t == "REWORLD2"){
					Debug.Log(t);
					FundPlusTwo();
				}
				
				if(t == "icon16"){
					Debug.Log(t);
					FundAdd2W();
				}

				// GetInt returns 0 for a missing key, and "icon0" is outside both ranges, so it
				// matches nothing.
				if(t == "icon" + PlayerPrefs.GetInt("indexIcon") && PlayerPrefs.GetInt("indexIcon")>=1 && PlayerPrefs.GetInt("indexIcon")<=5){
					Debug.Log(t);
					ClickVedioFor2Plane();
				}

				if(t == "icon" + PlayerPrefs.GetInt("indexIcon") && PlayerPrefs.GetInt("indexIcon")>=6 && PlayerPrefs.GetInt("indexIcon")<=15){
					Debug.Log(t);
					ClickVedioFor3Plane();
				}
			}
			// When a touch begins outside the icon while REWORLD5 is shown, the icon is hidden.
			if (Adunion4Unity.Instance.CheckNotInPopupIconArea () && Adunion4Unity.Instance.curIconName == "REWORLD5") {
				Adunion4Unity.Instance.HiddenVideoIcon ();
				
			}
		}
		

		/// <summary>
		/// This adds funds but does not call SaveGame.
		/// </summary>
		public void extraVideoCallback(){
			GameData.gameSave.funds += 1000;
		}
		
		void DiamondAdd(){
			Adunion4Unity.Instance.ShowVideoAd("16");
			Instance.SetCallback(()=>{
				GameData.gameSave.diamonds += 2;
				Adunion4Unity.Instance.ShowToast("Congratulations on winning 2 gold");
				GameData.SaveGame();
			});
			
		}

		/// <summary>
		/// Adds four times GameControl.reward. FundPlusTwo below adds it once.
		/// </summary>
		void FundPlusFive(){
			Adunion4Unity.Instance.ShowVideoAd("18");
			Instance.SetCallback(()=>{
				Adunion4Unity.Instance.HiddenVideoIcon();
				GameData.gameSave.funds += GameControl.reward*4;
				Adunion4Unity.Instance.ShowToast("Congratulations on winning 5 times battle reward");
				GameData.SaveGame();
			});
		}
		
		void FundPlusTwo(){
			Adunion4Unity.Instance.ShowVideoAd("18");
			Instance.SetCallback(()=>{
				Adunion4Unity.Instance.HiddenVideoIcon();
				GameData.gameSave.funds +=GameControl.reward;
				Adunion4Unity.Instance.ShowToast("Congratulations on winning 2 times battle reward");
				GameData.SaveGame();
			});
		}
		
		void FundAdd2W(){
			Adunion4Unity.Instance.ShowVideoAd("19");
			Instance.SetCallback(()=>{
				GameData.gameSave.funds +=20000;
				Adunion4Unity.Instance.ShowToast("Congratulations on 20000 military expenses");
				GameData.SaveGame();
			});
		}

		/// <summary>
		/// Each completed video raises indexIcon by one. From 3 it goes to 4, leaving 5-4+1=2
		/// videos and showing "icon4". Going from 5 to 6 unlocks planeSave[2]. It then shows
		/// "icon16" if planeSave[4] is already unlocked, or else "icon6", which starts the 6 to 15
		/// chain.
		/// </summary>
		void ClickVedioFor2Plane(){
			Debug.Log ("现在的值是:" + PlayerPrefs.GetInt("indexIcon"));
			Adunion4Unity.Instance.ShowVideoAd("14");
			Instance.SetCallback(()=>{
				PlayerPrefs.SetInt("indexIcon",PlayerPrefs.GetInt("indexIcon") + 1);
				if(PlayerPrefs.GetInt("indexIcon")<6)
				{
					int ressultInt = 5 - PlayerPrefs.GetInt("indexIcon") + 1;
					Adunion4Unity.Instance.ShowToast("Watch " + ressultInt + " ads and get P-40 fighters");
					Adunion4Unity.Instance.HiddenVideoIcon();
					Adunion4Unity.Instance.ShowVideoIcon("icon" + PlayerPrefs.GetInt("indexIcon"),"14", 95, 20,  289, 199,false);

					Debug.Log(PlayerPrefs.GetInt("indexIcon")+"   -----------");
				}else{
					GameData.gameSave.planeSave[2].state = 1; 
					MenuControl.instance.UpdateHanger();
					GameData.SaveGame();
					Adunion4Unity.Instance.ShowToast("Congratulations on unlocking P-40 fighters");
					Adunion4Unity.Instance.HiddenVideoIcon();
					if(GameData.gameSave.planeSave[4].state==1){
						Adunion4Unity.Instance.ShowVideoIcon("icon16","14", 95, 20,  289, 199,false);
					}else{
						Adunion4Unity.Instance.ShowVideoIcon("icon" + PlayerPrefs.GetInt("indexIcon"),"14", 95, 20,  289, 199,false);
					}
				}
			});
		}

		/// <summary>
		/// This works like the first chain but up to 16. Going from 15 to 16 unlocks planeSave[4].
		/// With the counter at 16 both branches show "icon16", which Update routes to FundAdd2W.
		/// </summary>
		void ClickVedioFor3Plane(){
			Debug.Log ("现在的值是:" + PlayerPrefs.GetInt("indexIcon"));
			Adunion4Unity.Instance.ShowVideoAd("14");
			Instance.SetCallback(()=>{
				PlayerPrefs.SetInt("indexIcon",PlayerPrefs.GetInt("indexIcon") + 1);
				if(PlayerPrefs.GetInt("indexIcon")<16)
				{
					int ressultInt = 15 - PlayerPrefs.GetInt("indexIcon") + 1;
					Adunion4Unity.Instance.HiddenVideoIcon();
					Adunion4Unity.Instance.ShowToast("Watch " + ressultInt + " ads and get F4F fighters");
					Adunion4Unity.Instance.ShowVideoIcon("icon" + PlayerPrefs.GetInt("indexIcon"),"14", 95, 20,  289, 199,false);
				}else{
					GameData.gameSave.planeSave[4].state = 1; 
					MenuControl.instance.UpdateHanger();
					GameData.SaveGame();
					Adunion4Unity.Instance.ShowToast("Congratulations on unlocking F4F fighters");
					Adunion4Unity.Instance.HiddenVideoIcon();
					if(GameData.gameSave.planeSave[2].state==1){
						Adunion4Unity.Instance.ShowVideoIcon("icon16","14", 95, 20,  289, 199,false);
					}else{
						Adunion4Unity.Instance.ShowVideoIcon("icon" + PlayerPrefs.GetInt("indexIcon"),"14", 95, 20,  289, 199,false);
					}
				}
			});
		}
}
