using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The tests share the engine's scene and the game's statics, so they run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the app anew on a clean persistentDataPath and reads what it logs.
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter log = new StringWriter ();
	protected readonly string dataPath = Path.Combine (Path.GetTempPath (), "gametest-" + Guid.NewGuid ());

	protected GameTest () {
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut (log);
		Restart ();
	}

	// A new start of the app on the same save and PlayerPrefs.
	protected void Restart () {
		PlayerLoop.Reset ();
		GameData.gameSave = null;
		GameControl.reward = 0;
		typeof(Adunion4Unity).GetField ("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	protected MenuControl Menu (params string[] steps) {
		MenuControl mc = Scenes.BuildMenu ();
		Steps (steps);
		return mc;
	}

	protected static void Steps (params string[] steps) {
		foreach (string step in steps) Scenes.Step (step);
	}

	protected static GAMESAVE Save {
		get { return GameData.gameSave; }
	}

	protected static bool Up (Component c) {
		return c.gameObject.activeSelf;
	}

	public void Dispose () {
		Console.SetOut (console);
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", null);
		if (Directory.Exists (dataPath)) Directory.Delete (dataPath, true);
	}
}
