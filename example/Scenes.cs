// The host's part of Unity for the game's scripts: builds each scene from blank placeholder objects (the
// Unity scenes are not part of this project) and delivers a player's steps to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UI = UnityEngine.UI;

public static class Scenes {
	// Array sizes as the menu scene has them; other arrays start empty.
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int> {
		{ "airplanes", 13 }, { "planePV", 13 }, { "missionID", 3 }, { "campaignPercent", 3 }, { "textPercent", 4 },
		{ "playerSpec", 4 }, { "toggleCMode", 2 }, { "dotSprite", 3 }, { "imageScene", 6 }, { "picsScene", 6 },
		{ "picsCampaign", 3 }, { "textPrice", 15 }, { "uiTutorial", 4 }, { "rewardHide", 4 }, { "upgradeEnabled", 2 },
		{ "upgradeDisabled", 2 }, { "textUTime", 4 }, { "textSpecStages", 4 }, { "textBPrice", 2 }, { "textUPrice", 4 },
		{ "textUPriceGold", 4 }, { "textUFPrice", 4 }, { "finishUD", 4 }, { "textUFinished", 2 }, { "buttonUpgradeBuy", 4 },
		{ "buttonUpgradeBuyGold", 4 }, { "buttonUpgradeFin", 4 }, { "toggleSky", 3 }, { "toggleSettings", 3 },
		{ "panelSettings", 3 }, { "buttonCloud", 2 }, { "uiSpec", 4 }, { "uiDelta", 4 }, { "splashPics", 3 },
		{ "sound_clips", 4 }
	};
	// Set by the scripts themselves, or prefabs built apart.
	static readonly string[] skipped = { "jsInterface", "myIAP", "menuMission", "menuText", "player", "airplanes", "hangerDot", "sceneDot" };

	static object Placeholder (Type type, string name, Transform parent) {
		if (!typeof(Component).IsAssignableFrom (type)) {
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (type);
			asset.name = name;
			return asset;
		}
		GameObject go = new GameObject (name, typeof(RectTransform));
		go.transform.SetParent (parent, false);
		if (typeof(Transform).IsAssignableFrom (type)) return go.transform;
		return typeof(GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (go, null);
	}

	static T Add<T> (string name, Transform parent) where T : Component {
		return (T)Placeholder (typeof(T), name, parent);
	}

	static T[] Many<T> (string name, int count, Transform parent) where T : UnityEngine.Object {
		T[] items = new T[count];
		for (int i = 0; i < count; i++) items [i] = (T)Placeholder (typeof(T), name + i, parent);
		return items;
	}

	// The loader scene's object, kept across scenes: JSInterface with CSInterface and MyIAPManager.
	static void Loader () {
		GameObject loader = new GameObject ("Loader");
		loader.AddComponent<JSInterface> ();
		loader.AddComponent<CSInterface> ().msg = Add<UI.Text> ("msg", loader.transform);
		loader.AddComponent<MyIAPManager> ();
	}

	public static MenuControl BuildMenu () {
		Loader ();
		Transform prefabs = new GameObject ("Prefabs").transform;
		prefabs.gameObject.SetActive (false);
		GameObject menu = new GameObject ("MenuControl");
		menu.SetActive (false);
		MenuControl mc = menu.AddComponent<MenuControl> ();
		foreach (FieldInfo f in typeof(MenuControl).GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			if (Array.IndexOf (skipped, f.Name) >= 0) continue;
			int count;
			sizes.TryGetValue (f.Name, out count);
			Type element = f.FieldType.GetElementType ();
			if (element != null && typeof(UnityEngine.Object).IsAssignableFrom (element)) {
				Array items = Array.CreateInstance (element, count);
				for (int i = 0; i < count; i++) items.SetValue (Placeholder (element, f.Name + i, menu.transform), i);
				f.SetValue (mc, items);
			} else if (element != null) f.SetValue (mc, Array.CreateInstance (element, count));
			else if (typeof(UnityEngine.Object).IsAssignableFrom (f.FieldType)) f.SetValue (mc, Placeholder (f.FieldType, f.Name, menu.transform));
		}
		Many<Transform> ("button", 5, mc.canvasMain);
		Many<Transform> ("item", 2, mc.canvasMain.GetChild (3));
		mc.camPos.SetParent (mc.Orbit, false);
		mc.splashImage.gameObject.AddComponent<UI.RawImage> ();
		mc.hangerDot = Add<UI.Image> ("hangerDot", prefabs);
		mc.sceneDot = Add<UI.Image> ("sceneDot", prefabs);
		mc.airplanes = Many<Airplane> ("Airplane", 13, prefabs);
		foreach (Airplane a in mc.airplanes) {
			a.GroundOffset = new Vector3 (0, 2, 0);
			a.ThirdCam = new Vector3 (0, 3, -20);
		}
		mc.menuText = Add<MenuText> ("MenuText", menu.transform);
		mc.menuMission = Add<MenuMission> ("MenuMission", menu.transform);
		mc.menuMission.menuControl = mc;
		mc.menuMission.textDescript = Add<UI.Text> ("textDescript", mc.menuMission.transform);
		MissionPics pics = mc.menuMission.missionPics = mc.menuMission.gameObject.AddComponent<MissionPics> ();
		pics.picsTrain = Many<Sprite> ("picTrain", 10, null);
		pics.picsCamp01 = Many<Sprite> ("picCamp01_", 30, null);
		pics.picsCamp02 = Many<Sprite> ("picCamp02_", 30, null);
		pics.missionPic = Add<UI.Image> ("missionPic", mc.menuMission.transform);
		menu.SetActive (true);
		PlayerLoop.Frame ();
		return mc;
	}

	public static GoogleMobileAdsDemoScript BuildDemo () {
		GoogleMobileAdsDemoScript demo = new GameObject ("Demo").AddComponent<GoogleMobileAdsDemoScript> ();
		PlayerLoop.Frame ();
		return demo;
	}

	public static MyAds BuildAds () {
		GameObject go = new GameObject ("MyAds");
		go.SetActive (false);
		MyAds ads = go.AddComponent<MyAds> ();
		ads.msg = Add<UI.Text> ("msg", go.transform);
		go.SetActive (true);
		PlayerLoop.Frame ();
		return ads;
	}

	// What the mission scene leaves when mission ID of campaign MODE is passed, so the next start runs the reward.
	static void Passed (int mode, int id) {
		GameData.gameSave.campaignSave [mode].missionState [id] = 1;
		GameData.SaveGame ();
		PlayerPrefs.SetInt ("MissionPassed", 1);
		PlayerPrefs.SetInt ("MenuID", 10);
		PlayerPrefs.SetInt ("GameMode", mode);
		PlayerPrefs.SetInt ("MissionID" + mode, id);
	}

	// One step of a player: frames:N, key:Escape, tap:X,Y, click:LABEL, pref:KEY=N (a PlayerPrefs value, as the
	// mission scene leaves them), passed:MODE,ID, set:WIDGET=V (a drag's Scrollbar value or ScrollRect velocity.x,
	// then a frame), or a UI event (its result printed): a public method of MenuControl (ButtonStore:1) or of another
	// component or Instance (CSInterface.HandleRewarded, Adunion4Unity.ShowFullScreenAd:10), then a frame.
	public static void Step (string step) {
		int colon = step.IndexOf (':');
		string name = colon < 0 ? step : step.Substring (0, colon);
		string arg = colon < 0 ? null : step.Substring (colon + 1);
		if (name == "frames") PlayerLoop.Run (int.Parse (arg));
		else if (name == "key") PlayerLoop.ReleaseKey ((KeyCode)Enum.Parse (typeof(KeyCode), arg));
		else if (name == "tap") PlayerLoop.Tap (float.Parse (arg.Split (',') [0], CultureInfo.InvariantCulture), float.Parse (arg.Split (',') [1], CultureInfo.InvariantCulture));
		else if (name == "click") PlayerLoop.PressButton (arg);
		else if (name == "pref") PlayerPrefs.SetInt (arg.Split ('=') [0], int.Parse (arg.Split ('=') [1]));
		else if (name == "passed") Passed (int.Parse (arg.Split (',') [0]), int.Parse (arg.Split (',') [1]));
		else if (name == "set") {
			object widget = typeof(MenuControl).GetField (arg.Split ('=') [0]).GetValue (MenuControl.instance);
			float value = float.Parse (arg.Split ('=') [1], CultureInfo.InvariantCulture);
			if (widget is UI.Scrollbar) ((UI.Scrollbar)widget).value = value;
			else ((UI.ScrollRect)widget).velocity = new Vector2 (value, 0);
			PlayerLoop.Frame ();
		} else {
			string typeName = name.Contains (".") ? name.Substring (0, name.IndexOf ('.')) : "MenuControl";
			string methodName = name.Substring (name.IndexOf ('.') + 1);
			Type type = typeof(MenuControl).Assembly.GetType (typeName);
			PropertyInfo instance = type.GetProperty ("Instance", BindingFlags.Public | BindingFlags.Static);
			object target = instance != null ? instance.GetValue (null) : Array.Find (UnityEngine.Object.FindObjectsOfType (type), o => true);
			if (target == null) throw new ArgumentException ("no " + typeName + " in the scene");
			MethodInfo m = null;
			foreach (MethodInfo candidate in type.GetMethods ()) {
				ParameterInfo[] ps = candidate.GetParameters ();
				if (candidate.Name == methodName && (ps.Length == 0 && arg == null || ps.Length == 1 && (arg != null || ps [0].ParameterType == typeof(object)))) m = candidate;
			}
			if (m == null) throw new ArgumentException ("no " + typeName + "." + methodName + (arg == null ? "()" : "(arg)"));
			object[] args = m.GetParameters ().Length == 0 ? null : new object[] { arg == null ? null : Convert.ChangeType (arg, m.GetParameters () [0].ParameterType, CultureInfo.InvariantCulture) };
			Debug.Log ("> " + step);
			object result = m.Invoke (target, args);
			if (m.ReturnType != typeof(void)) Console.WriteLine ("< " + result);
			PlayerLoop.Frame ();
		}
	}
}
