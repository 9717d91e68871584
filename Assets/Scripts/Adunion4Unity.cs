/*
 * A lazily created singleton that bridges Unity to two Android Java classes: one for ads, toasts,
 * dialogs and the floating video icon, and one for payments. The first Instance access runs Init.
 * Init gets the current activity, initializes both classes, and creates the AdVedioCallBack and
 * PayCallback GameObjects, passing their names to the Java classes through setHandleName.
 * Full-screen ads honor the IS_ADS_FREE PlayerPrefs flag, and video ads honor isDebug. curIconName
 * and isShowVideoIcon track the icon so the touch checks and AdVedioCallBack.Update can choose the
 * reward flow a tap starts.
 */
using UnityEngine;

public class Adunion4Unity
{
		private readonly string AndroidAdClassName = "com.sdkcalloct.UnityCallOctOnline";
	
		private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";

		private readonly string AndroidPayClassName = "paycom.payoctnew.PayCallOctOnline";
		private static Adunion4Unity mInstance;

		private AndroidJavaClass mAndroidAdClass;
		private AndroidJavaClass mAndroidPayClass;
		private AndroidJavaObject mActivity;
		private AndroidJavaObject mWindow;

		/// <summary>
		/// When true, ShowVideoAd makes no native call, and both callback components invoke their
		/// callbacks as soon as they are set.
		/// </summary>
		internal bool isDebug = false;
		private bool isShowVideoIcon = false;
		internal string debugPayStr = "";
		/// <summary>
		/// The name of the icon currently shown, or empty when none is shown.
		/// AdVedioCallBack.Update matches against it.
		/// </summary>
		public string curIconName = "";

	    public static Adunion4Unity Instance {
	        get {
	            if (mInstance == null) {
	                // mInstance is assigned before Init runs, so code reached from Init that reads
	                // Instance gets this object rather than starting a second Init. Init creates
	                // GameObjects and calls Java, so it belongs on the main thread of an Android
	                // player.
	                mInstance = new Adunion4Unity ();
	                mInstance.Init ();
	            }
	            return mInstance;
	        }
	    }	
		//初始化
		private void Init() {
			
			if (mAndroidAdClass == null) {
				mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
			}
			if(mAndroidPayClass == null){
				mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
			}

			if (mActivity == null) {
				// The using block disposes only the UnityPlayer class reference. The activity
				// object read from it is kept.
				using (AndroidJavaClass jc = new AndroidJavaClass(UnityPlayerName)) {
					mActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
				}
			}
			
			//调用java代码初始化api
			if(mAndroidAdClass != null && mActivity != null){
				mAndroidAdClass.CallStatic("init",mActivity);
			}
			if(mAndroidPayClass != null && mActivity != null){
				mAndroidPayClass.CallStatic("onCreate",mActivity);
			}
			
			if (mWindow == null && mActivity != null) {
				mWindow = mActivity.Call<AndroidJavaObject>("getWindow");
			}
			// Awake runs during AddComponent, so AdVedioCallBack.Instance is set before Init
			// returns. SetHandleName uses mAndroidAdClass without a null check.
			GameObject objectFullAd = new GameObject ();
			objectFullAd.name = "AdVedioCallBack";
			SetHandleName(objectFullAd.name);
			objectFullAd.AddComponent<AdVedioCallBack>();
			
			GameObject objectPay = new GameObject ();
			objectPay.name = "PayCallback";
			if(mAndroidPayClass != null){
				mAndroidPayClass.CallStatic("setHandleName",objectPay.name);
			}
			objectPay.AddComponent<AdPayCallback>();
		}

		public void ShowBanner(string position){
		}

		public void CloseBanner ()
		{
				Debug.Log ("+++ Close banner For init");
		}
			
		//显示分享界面
		public void FbShare ()
		{
				Debug.Log ("+++ Share To Fb");
				mAndroidAdClass.CallStatic ("shareFb", mActivity);
		}
		
		//设置无广告模式状态
		public void SetAdFree ()
		{
				Debug.Log ("+++ Ads is free now");
				PlayerPrefs.SetInt ("IS_ADS_FREE", 1);
		}
		
		//显示全屏广告
		public void AndroidFullAd (string type)
		{
				// The default is 0, and SetAdFree sets it to 1. Only this method checks the flag,
				// so ShowVideoAd still runs when ads are free.
				if (PlayerPrefs.GetInt ("IS_ADS_FREE", 0) == 1) {
						Debug.Log ("+++ FullAd: " + type + " is Free");
						return;
				}
			
				Debug.Log ("+++ ShowFullScreenAd: " + type);
				
				mAndroidAdClass.CallStatic ("showFullAd", mActivity, type);
		}
		
		//显示全屏广告
		public void ShowFullScreenAd (string type)
		{
				// The call is routed through AdVedioCallBack so it waits its 0.2 s scaled delay
				// before AndroidFullAd.
				AdVedioCallBack.Instance.showDelayFull(type);						
		}

		//显示激励视频
		public void ShowVideoAd (string type)
		{
				if(isDebug){
					Debug.Log ("+++ [Debug]ShowVideoAd");
					return;
				}
				Debug.Log ("+++ ShowVideoAd: "+ type);
				
				mAndroidAdClass.CallStatic ("showVideo", mActivity, type);
		}
		
		//Exit
		public void ExitGame ()
		{
				if(mAndroidAdClass != null){
							Debug.Log ("+++ ExitGame: ");
	        				mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
			
				}
		}
		
		//支付
		public void Pay (int payid)
		{
				if(mAndroidPayClass != null){
					Debug.Log ("+++ pay id: "+ payid); 
					mAndroidPayClass.CallStatic ("doCharge", payid);			
				}
		}
		
		//支付
		public void Pay (int payid, string payStr)
		{
				if(mAndroidPayClass != null){
					Debug.Log ("+++ pay id: "+ payid);
					debugPayStr = payStr; 
					mAndroidPayClass.CallStatic ("doCharge", payid,payStr);					
				}
		}

		//显示原生提示信息
		public void ShowToast (string s)
		{
				Debug.Log ("+++Show Tosat：" + s);
				mAndroidAdClass.CallStatic ("toast", s);
		}

		/// <summary>
		/// DateTime.Now is local time, so the result differs from Unix seconds by the UTC offset.
		/// At UTC+8 it is 28800 higher.
		/// </summary>
		public long getFakeServerTime ()
		{
				System.DateTime unixEpoch = new System.DateTime (1970, 1, 1);
				System.TimeSpan ts = System.DateTime.Now - unixEpoch;
				return ts.Ticks / System.TimeSpan.TicksPerSecond;
		}
		
		//显示alert
		public void Toast(string msg){
				Debug.Log ("+++ Show Toast:" + msg);
				mAndroidAdClass.CallStatic("showAlertDialog", msg);
		}
	
		//显示领取gold弹框
		public void ShowVideoRewardDlg (int gold)
		{
				string msg = string.Format ("Congratulations! Get a double rewards, Gold: {0}", gold);
				Toast (msg);
		}
		
		/// <summary>
		/// The flags are set before the Java call, so the touch checks start treating the icon as
		/// visible from this frame.
		/// </summary>
		public void ShowVideoIcon (string imgName, string position, int x,int y,int  w,  int h, bool animation){
				isShowVideoIcon = true;
        		curIconName = imgName;
				mAndroidAdClass.CallStatic ("showVideoIcon", imgName,position,x,y,w,h,animation);
		}
		
		public void HiddenVideoIcon(){
			isShowVideoIcon = false;
			curIconName = "";
			mAndroidAdClass.CallStatic ("hiddenVideoIcon");
		}

		/// <summary>
		/// "doublereward_icon" matches none of the names in AdVedioCallBack.Update, so a tap on it
		/// starts no reward there.
		/// </summary>
		public void ShowVideoIcon ()
		{
				ShowVideoIcon ("doublereward_icon", "14", 70, 30,  226, 165, true);
		}

		//检查是否在广告按钮区域
		public bool CheckInVideoIconArea(){
			if(!isShowVideoIcon){
				return false;
			}
				 
        	if (Input.touchCount > 0)
        	{
        	        if (Input.GetTouch(0).phase == TouchPhase.Began)
        	        {
	    				float x = Input.GetTouch(0).position.x;
	    				float y = Input.GetTouch(0).position.y;
	   					bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick",x,y);
                		Debug.Log ("+++ CheckInVideoIconArea : x: "+ x + " y: "+ y + "flag: " + flag);
					return flag;
                	}
        	}
			
			return false;
		}

		/// <summary>
		/// Returns true when no icon is named and false when no touch has just begun. Otherwise it
		/// returns the inverse of the Java hit test.
		/// </summary>
		public bool CheckNotInPopupIconArea(){
			if(curIconName == ""){
				return true;
			}
				 
        	if (Input.touchCount > 0)
        	{
        	        if (Input.GetTouch(0).phase == TouchPhase.Began)
        	        {
	    				float x = Input.GetTouch(0).position.x;
	    				float y = Input.GetTouch(0).position.y;
	   					bool flag = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick",x,y);
                		Debug.Log ("+++ CheckInVideoIconArea : x: "+ x + " y: "+ y + "flag: " + flag.ToString ());
					return !flag;
                	}
        	}
			return false;
		}

		public string dealText (string stringIn)
		{
				// The input is returned unchanged. The method only logs it.
				string stringOut = stringIn;
				Debug.Log ("+++ StringIn== " + stringIn + " ---StringOut== " + stringOut);
				return stringOut;
		}
	
		//Logs the gos childs name.
		public void LogGOsChildsName (GameObject go)
		{
				Transform[] children = go.GetComponentsInChildren<Transform>();
				string log = "+++ GameObject " + go.name + " has childs as follow: ";
				foreach (Transform child in children) {
						log += "\n" + child.name;
				}
				Debug.Log (log);
		}
	
		public void HideChildeByName (GameObject go, string[] names)
		{
				// The result includes go's own Transform, so go itself is deactivated if its name
				// is listed. Inactive children are not returned. Each matching name is checked
				// against every child.
				Transform[] children = go.GetComponentsInChildren<Transform>();
				string log = "+++ GameObject " + go.name + " has childs as follow: ";
				foreach (Transform child in children) {
						for (int i=0; i< names.Length; i++) {
								if (names [i] == child.name) {
										child.gameObject.SetActive (false);
										Debug.Log ("+++ child [" + child.name + "] has been deactivated");
								}
						}
						log += "\n" + child.name;
				}
				Debug.Log (log);
		}
	
		//get components
		public void LogComponetsName (GameObject go)
		{
				// Only components on go itself are listed, not those on its children.
				Component[] components = go.GetComponents<Component>();
				string log = "+++ GameObject " + go.name + " has components as follow: ";
				foreach (Component component in components) {
						log += "\n" + component.GetType();
				}
				Debug.Log (log);
		}
		
		public void plusLog (System.Object obj)
		{
				Debug.Log ("+++ " + obj);
		}

		private void SetHandleName(string name){
			// Unlike the pay class's setHandleName call in Init, this one passes the activity
			// along with the name.
			mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
		}
}
