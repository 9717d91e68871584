/*
 * Checks GameData's save cycle on a clean data path. Init builds the default save and tables, and
 * SaveGame writes them. LoadGame reads them back, returns false when no file exists, and throws
 * SerializationException when the file holds another serialized type.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class GameDataTests : GameTest {
	[Fact]
	public void InitSaveAndLoadRoundTrip () {
		GameData.Init ();
		Assert.Equal (10000, Save.funds);
		Assert.Equal (10, GameData.campaignData [0].missionData.Length);
		Assert.Equal (30, GameData.campaignData [2].missionData.Length);
		Assert.Equal ("Carrier Landing Part I", GameData.campaignData [0].missionData [6].descript);
		Assert.Equal (5, GameData.campaignData [1].missionData [7].unlockGold);
		Assert.Equal (0.35f, GameData.planeData [4].spec [0]);
		Save.funds = 1234;
		Save.planeSave [3].upgradeStage [2] = 4;
		Save.totalDistance = 12.5f;
		Save.isAds = true;
		GameData.SaveGame ();

		// Init between saving and loading resets the statics to their defaults, so the asserted
		// values can only come from the file.
		GameData.Init ();
		Assert.True (GameData.LoadGame ());
		Assert.Equal (1234, Save.funds);
		Assert.Equal (4, Save.planeSave [3].upgradeStage [2]);
		Assert.Equal (12.5f, Save.totalDistance);
		Assert.True (Save.isAds);
	}

	[Fact]
	public void NoSaveFileLoadsNothing () {
		GameData.Init ();
		Assert.False (GameData.LoadGame ());
		Assert.Equal (10000, Save.funds);
	}

	[Fact]
	public void SaveFileHoldingAnotherTypeIsRefused () {
		GameData.Init ();
		using (FileStream f = File.Create (Application.persistentDataPath + "/wos.bin"))
			new BinaryFormatter ().Serialize (f, new MISSIONDATA ());
		Assert.Throws<SerializationException> (() => GameData.LoadGame ());
	}
}
