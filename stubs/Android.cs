// Stand-in for Unity's Android bridge (AndroidJavaObject, AndroidJavaClass) and for the three Java classes
// that Adunion4Unity names: com.unity3d.player.UnityPlayer, the ad SDK com.sdkcalloct.UnityCallOctOnline
// and the billing SDK paycom.payoctnew.PayCallOctOnline. A Java class or method that is not here throws,
// as on a device without it. Not the SDKs' code.
using System;
using System.Reflection;

namespace UnityEngine {
	public class AndroidJavaException : Exception {
		public AndroidJavaException (string message) : base (message) {
		}
	}

	public class AndroidJavaObject : IDisposable {
		internal object instance;
		internal Type javaClass;

		internal AndroidJavaObject (object instance) {
			this.instance = instance;
			if (instance != null) javaClass = instance.GetType ();
		}

		internal object Invoke (object target, string methodName, object[] args) {
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			foreach (MethodInfo m in javaClass.GetMethods (flags))
				if (m.Name == methodName && m.GetParameters ().Length == args.Length) return m.Invoke (target, args);
			throw new AndroidJavaException ("java.lang.NoSuchMethodError: " + javaClass.FullName + "." + methodName);
		}

		internal static T Wrap<T> (object value) {
			if (typeof(T) == typeof(AndroidJavaObject) && !(value is AndroidJavaObject)) value = new AndroidJavaObject (value);
			return (T)value;
		}

		public T Call<T> (string methodName, params object[] args) {
			return Wrap<T> (Invoke (instance, methodName, args));
		}

		public void Dispose () {
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (null) {
			javaClass = typeof(AndroidJavaClass).Assembly.GetType (className);
			if (javaClass == null || javaClass.Namespace.StartsWith ("UnityEngine") || javaClass.Namespace.StartsWith ("GoogleMobileAds")) throw new AndroidJavaException ("java.lang.ClassNotFoundException: " + className);
		}

		public void CallStatic (string methodName, params object[] args) {
			Invoke (null, methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			return Wrap<T> (Invoke (null, methodName, args));
		}

		public T GetStatic<T> (string fieldName) {
			return Wrap<T> (javaClass.GetField (fieldName, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue (null));
		}
	}
}

namespace com.unity3d.player {
	internal class UnityPlayer {
		internal static UnityPlayer currentActivity = new UnityPlayer ();

		object getWindow () {
			return new object ();
		}

		internal static void UnitySendMessage (string gameObjectName, string methodName, string message) {
			UnityEngine.PlayerLoop.UnitySendMessage (gameObjectName, methodName, message);
		}
	}
}

namespace com.sdkcalloct {
	// The ad SDK: a video is always watched to the end, and its result goes to the handle GameObject.
	internal static class UnityCallOctOnline {
		static string handleName;
		static UnityEngine.Rect? icon;

		internal static void Reset () {
			handleName = null;
			icon = null;
		}

		static void Log (string message) {
			UnityEngine.Debug.Log ("[ad sdk] " + message);
		}

		static void init (object activity) { Log ("init"); }
		static void setHandleName (object activity, string name) { handleName = name; }
		static void showFullAd (object activity, string type) { Log ("full-screen ad " + type + " shown"); }
		static void toast (string text) { Log ("toast: " + text); }
		static void showAlertDialog (string text) { Log ("alert: " + text); }
		static void showExitDialog (object activity, string text) { Log ("exit dialog: " + text); }
		static void shareFb (object activity) { Log ("share dialog shown"); }

		static void showVideo (object activity, string type) {
			Log ("video " + type + " watched");
			com.unity3d.player.UnityPlayer.UnitySendMessage (handleName, "handleResult", "1");
		}

		static void showVideoIcon (string img, string position, int x, int y, int w, int h, bool animation) {
			icon = new UnityEngine.Rect (x, y, w, h);
			Log ("video icon " + img + " shown");
		}

		static void hiddenVideoIcon () {
			icon = null;
		}

		static bool checkVideoIconClick (float x, float y) {
			return icon.HasValue && x >= icon.Value.x && x <= icon.Value.x + icon.Value.width
				&& y >= icon.Value.y && y <= icon.Value.y + icon.Value.height;
		}
	}
}

namespace paycom.payoctnew {
	// The billing SDK: it logs each request and answers unpaid, so nothing is ever sent back.
	internal static class PayCallOctOnline {
		static void Log (string message) {
			UnityEngine.Debug.Log ("[billing] " + message);
		}

		static void onCreate (object activity) { Log ("onCreate"); }
		static void setHandleName (string name) { Log ("results go to " + name); }
		static void doCharge (int id) { Log ("charge " + id + " not paid"); }
		static void doCharge (int id, string payStr) { Log ("charge " + id + " not paid"); }
	}
}
