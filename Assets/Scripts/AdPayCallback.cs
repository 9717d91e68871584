/*
 * Holds one persistent handler for payment results. In debug mode, SetCallback immediately calls
 * the new callback with the pay string that Adunion4Unity stored.
 */
using UnityEngine;

public class AdPayCallback : MonoBehaviour
{
		private System.Action<string> callback;
		private static AdPayCallback mInstance;
		public static AdPayCallback Instance
		{
				get{return mInstance;}
		}
		
		void Awake(){
			Debug.Log("+++AdPayCallback Awake: ");
	        mInstance = this;
			DontDestroyOnLoad(gameObject);
		}
		
		public void SetCallback(System.Action<string> action){
				callback = action;
				if(Adunion4Unity.Instance.isDebug){
					callback(Adunion4Unity.Instance.debugPayStr);
				}
		}
}
