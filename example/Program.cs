// Starts a scene (menu, demo or ads), delivers the steps given on the command line and prints what the
// player would see. Save and PlayerPrefs stay in persistentDataPath, so a second run goes on from the first.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UI = UnityEngine.UI;

public static class Program {
	public static int Main (string[] args) {
		int first = 0;
		string scene = "menu";
		if (args.Length > 0 && (args [0] == "menu" || args [0] == "demo" || args [0] == "ads")) {
			scene = args [0];
			first = 1;
		}
		MenuControl menu = null;
		if (scene == "menu") menu = Scenes.BuildMenu ();
		else if (scene == "demo") Scenes.BuildDemo ();
		else Scenes.BuildAds ();
		for (int i = first; i < args.Length; i++) Scenes.Step (args [i]);

		Console.WriteLine ("==== what the player sees ====");
		if (menu != null) PrintMenu (menu);
		foreach (string label in PlayerLoop.guiLabels) Console.WriteLine ("label: " + label);
		foreach (GameObject go in PlayerLoop.Objects) {
			UI.Text text = go.GetComponent<UI.Text> ();
			if (text && text.text != string.Empty && (menu == null || !Array.Exists (new UI.Text[] { menu.textTitle, menu.dialogTitle, menu.dialogDesc }, t => t == text)))
				Console.WriteLine ("text " + go.name + ": " + text.text);
		}
		if (SceneManager.requestedScene >= 0) Console.WriteLine ("scene requested: " + SceneManager.requestedScene);
		return 0;
	}

	static void PrintMenu (MenuControl menu) {
		GAMESAVE save = GameData.gameSave;
		Console.WriteLine ("funds: " + save.funds.ToString ("#,##0") + "  gold: " + save.diamonds.ToString ("#,##0") + "  fuel: " + save.fuel + "/" + GameData.maxFuel);
		string[] states = { "not owned", "owned", "being built" };
		for (int p = 0; p < save.planeSave.Length; p++)
			Console.WriteLine ("plane " + p + " " + menu.menuText.tarrModels [p] + ": " + states [save.planeSave [p].state] + ", upgrades " + string.Join ("/", save.planeSave [p].upgradeStage));
		Console.WriteLine ("title: " + menu.textTitle.text);
		if (menu.dialog.gameObject.activeSelf) Console.WriteLine ("dialog: " + menu.dialogTitle.text + " | " + menu.dialogDesc.text);
		foreach (FieldInfo f in typeof(MenuControl).GetFields ())
			if (f.Name.StartsWith ("canvas") && ((Transform)f.GetValue (menu)).gameObject.activeSelf) Console.WriteLine ("canvas up: " + f.Name);
		foreach (FieldInfo f in typeof(MenuControl).GetFields ())
			if ((f.Name.StartsWith ("panel") || f.Name.StartsWith ("menu") && f.Name != "menuCam") && f.GetValue (menu) is Transform && ((Transform)f.GetValue (menu)).gameObject.activeSelf)
				Console.WriteLine ("panel up: " + f.Name);
	}
}
