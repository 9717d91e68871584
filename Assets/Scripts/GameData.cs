/*
 * Holds the game's static tables and the player's progress. Init builds a fresh GAMESAVE with
 * starting funds, diamonds and full fuel, and allocates three campaigns (10 training missions,
 * then two of 30) and 13 planes, with prices and build and upgrade times worked out by formula.
 * CampaignData and PlaneData then overwrite chosen entries by hand. campaignData and planeData are
 * rebuilt in code whenever Init runs, while gameSave is the only part written to and read from
 * wos.bin in persistentDataPath with BinaryFormatter. LoadGame limits the types the file may name
 * through a nested SerializationBinder.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Static settings of one mission. Init fills each field by formula and CampaignData overrides some
/// missions; gameSave holds no MISSIONDATA, so this type never enters the save file.
/// </summary>
[System.Serializable]
public class MISSIONDATA {
	public string descript;
	public int[] hangerPlanes;
	public long awardFund;//reward fund
	public int fuel;
	public int sec_weapon;
	public float PV;
	public int unlockGold;//gold price of a locked mission
}

[System.Serializable]
public class CAMPAIGNDATA {
	public MISSIONDATA[] missionData;//missionDatax[10/30]
}

/// <summary>
/// Init stores time as a multiple of 300000000, which is 30 seconds when read as DateTime ticks of
/// 100 ns, the same unit fuelTicks uses.
/// </summary>
[System.Serializable]
public class UPGRADEDATA {
	public long priceFund;
	public long priceDiamond;
	public long time;//time used for upgrade
}

[System.Serializable]
public class PLANEDATA {
	public long priceFund;
	public long priceDiamond;
	public long time;//time used for build first plane
	public float[] spec;
	public float[] plus;
	public UPGRADEDATA[] upgradeData;
}

/// <summary>
/// There is one entry per plane in gameSave.planeSave, at the same index as planeData. The three
/// upgrade arrays are parallel with four slots each, and Init zeroes them all and sets state to 0.
/// </summary>
[System.Serializable]
public class PLANESAVE {//progress
	public int state;
	public long finishTime;//time result after have build first plane

	public int[] upgradeState;
	public int[] upgradeStage;
	public long[] upgradeTime;//time result of upgrade
}

/// <summary>
/// missionState has one slot per mission of the campaign at the same index in campaignData, and
/// Init starts every slot at -1.
/// </summary>
[System.Serializable]
public class CAMPAIGNSAVE {
	public int[] missionState; //[10/30]
}

//active game save
[System.Serializable]
public class GAMESAVE {//progress
	//resource
	public long funds;
	public long diamonds;
	public int fuel;
	public long fuelTime;

	/// <summary>
	/// Init allocates these to the lengths of planeData (13) and campaignData (3) and fills them in
	/// the same loops, so index i in each refers to the same plane or campaign.
	/// </summary>
	public PLANESAVE[] planeSave;
	public CAMPAIGNSAVE[] campaignSave;

	//scene
	public int[] sceneUnlock;

	//stats
	public int missionStarts;
	public float totalPercent;
	public float totalPlayTime;
	public float totalDistance;
	public int missionCompletes;
	public int missionFails;
	public int planeKills;
	public int shipKills;
	public int carKills;
	public int buildingKills;
	public int totalDeath;
	public int maxSurvivalKills;
	public int maxSurvivalWaves;
	public int totalSurvivalKills;
	public int totalSurvivalWaves;
	public long totalFundsEarned;
	public long totalFundsSpent;
	public long totalGoldEarned;
	public long totalGoldSpent;
	public bool isAds;
}

//gold reward when a campaign reaches a percent
[System.Serializable]
public class GOLDREWARD {
	/// <summary>
	/// The goldReward table uses gameMode 0 to 2, with mission ids up to 9 for mode 0 and up to 29
	/// otherwise, which fit the 10 and 30 missions Init gives campaignData[0], [1] and [2].
	/// </summary>
	public int gameMode;
	public int missionID;
	public int percent;
	public int gold;

	public GOLDREWARD (int gameMode, int missionID, int percent, int gold) {
		this.gameMode = gameMode;
		this.missionID = missionID;
		this.percent = percent;
		this.gold = gold;
	}
}

//survival scene unlocked by a mission; index = map id
[System.Serializable]
public class SCENEUNLOCK {
	/// <summary>
	/// gameSave.sceneUnlock is created with six slots, one per entry of the six-entry sceneUnlock
	/// table.
	/// </summary>
	public int gameMode;
	public int missionID;

	public SCENEUNLOCK (int gameMode, int missionID) {
		this.gameMode = gameMode;
		this.missionID = missionID;
	}
}

public class GameData : MonoBehaviour {
	//static memory allocation
	public static CAMPAIGNDATA[] campaignData;
	public static PLANEDATA[] planeData;

	/// <summary>
	/// This is the only state that SaveGame writes and LoadGame replaces, and it is null until Init
	/// or a completed LoadGame assigns it.
	/// </summary>
	public static GAMESAVE gameSave;

	public static int maxFuel = 10;
	/// <summary>
	/// The literal exceeds int.MaxValue, so it is typed long; at 100 ns per DateTime tick it equals
	/// 300 seconds.
	/// </summary>
	public static long fuelTicks = 3000000000;//5 mins in TICKS

	/// <summary>
	/// Both tables are fixed when the class loads and are not stored in the save file.
	/// </summary>
	public static GOLDREWARD[] goldReward = {
		new GOLDREWARD (0, 4, 50, 10), new GOLDREWARD (0, 9, 100, 20), new GOLDREWARD (1, 14, 50, 30),
		new GOLDREWARD (1, 29, 100, 50), new GOLDREWARD (2, 14, 50, 30), new GOLDREWARD (2, 29, 100, 50)
	};
	public static SCENEUNLOCK[] sceneUnlock = {
		new SCENEUNLOCK (0, 0), new SCENEUNLOCK (0, 4), new SCENEUNLOCK (0, 9),
		new SCENEUNLOCK (1, 9), new SCENEUNLOCK (1, 19), new SCENEUNLOCK (2, 9)
	};

	/// <summary>
	/// Must run before CampaignData and PlaneData, which only write into arrays allocated here.
	/// Calling it again replaces gameSave with a fresh one holding the starting resources below,
	/// discarding any progress held in memory.
	/// </summary>
	public static void Init () {
		//init first
		gameSave = new GAMESAVE ();
		gameSave.funds = 10000;
		gameSave.diamonds = 10;
		gameSave.fuel = maxFuel;
		// The next fuel is due fuelTicks (five minutes) from now, in UTC.
		gameSave.fuelTime = DateTime.UtcNow.Ticks + fuelTicks;

		// Both arrays get three entries so that campaignSave[i] tracks campaignData[i].
		campaignData = new CAMPAIGNDATA[3];//phase campaign
		gameSave.campaignSave = new CAMPAIGNSAVE[3];//phase campaign

		for (int i = 0; i < campaignData.Length; i++) {
			campaignData [i] = new CAMPAIGNDATA ();
			gameSave.campaignSave [i] = new CAMPAIGNSAVE ();

			// Campaign 0 has 10 missions and the others 30, and missionState gets the same count
			// so the two stay aligned by index.
			if (i == 0) {
				campaignData [i].missionData = new MISSIONDATA[10];//mission training
				gameSave.campaignSave [i].missionState = new int[10];//mission training
			} else {
				campaignData [i].missionData = new MISSIONDATA[30];//mission campaign
				gameSave.campaignSave [i].missionState = new int[30];//mission campaign
			}

			for (int j = 0; j < campaignData[i].missionData.Length; j++) {
				campaignData [i].missionData [j] = new MISSIONDATA ();
				campaignData [i].missionData [j].descript = String.Empty;

				if (i == 0) {//training
					campaignData [i].missionData [j].hangerPlanes = new int[1];
					campaignData [i].missionData [j].hangerPlanes [0] = 4;//F-15E
				} else {//campaign
					campaignData [i].missionData [j].hangerPlanes = new int[2];
					campaignData [i].missionData [j].hangerPlanes [0] = 4;//F-15E
					campaignData [i].missionData [j].hangerPlanes [1] = 6;//Su-27BM
				}

				// The cast truncates: j = 0 gives 2, j = 7 gives 3.05 and so 3, and j = 29 gives
				// 6.35 and so 6.
				campaignData [i].missionData [j].fuel = (int)(2 + 0.15 * j);//fuel in TANK, te=3.5, bmR=4, bme=5.5
				// Depends only on j, so mission j pays the same in every campaign: j = 0 gives 500
				// and j = 29 gives 15000.
				campaignData [i].missionData [j].awardFund = (j+1) * 500;//2500
				campaignData [i].missionData [j].sec_weapon = 0;
				campaignData [i].missionData [j].PV = 0;
				campaignData [i].missionData [j].unlockGold = 5;

				gameSave.campaignSave[i].missionState[j] = -1;
			}
		}

		//planes
		planeData = new PLANEDATA[13];//plane active plus training plus target
		gameSave.planeSave = new PLANESAVE[13];

		for (int i = 0; i < planeData.Length; i++) {
			planeData [i] = new PLANEDATA ();
			// i = 0 gives 10000, i = 3 gives 100000 and i = 12 gives 1450000.
			planeData [i].priceFund = 10000 * (i * i + 1);//100000
			planeData [i].priceDiamond = 0;
			// 600000000 ticks is 60 seconds, so the result is 10*i*i+1 minutes: 1 for i = 0, 91
			// for i = 3 and 1441 for i = 12. The small int factor is promoted to long by the L
			// literal, so the product does not overflow int.
			planeData [i].time = (10 * i * i + 1) * 600000000L;//24h - 10min P10=100m
			planeData [i].spec = new float[5];
			planeData [i].plus = new float[5];
			planeData [i].upgradeData = new UPGRADEDATA[5];

			gameSave.planeSave [i] = new PLANESAVE ();
			// Four slots here against five upgradeData entries; the two lengths are set
			// separately, and the zeroing loop below follows upgradeState.Length.
			gameSave.planeSave[i].upgradeState = new int[4];//gun, armor, mobility, power
			gameSave.planeSave[i].upgradeStage = new int[4];//gun, armor, mobility, power
			gameSave.planeSave[i].upgradeTime = new long[4];//gun, armor, mobility, power

			gameSave.planeSave [i].state = 0;

			// The bound is upgradeData.Length, but the loop also indexes spec and plus, so all
			// three must keep the same length (5) or spec and plus would throw
			// IndexOutOfRangeException.
			for (int j = 0; j < planeData [i].upgradeData.Length; j++) {
				planeData [i].spec [j] = 0.2f;
				planeData [i].plus [j] = 0.1f;

				planeData [i].upgradeData [j] = new UPGRADEDATA ();
				// i = 0, j = 0 gives 5000; i = 12, j = 4 gives 1000*9*13 = 117000.
				planeData [i].upgradeData [j].priceFund = 1000 * (j+5) * (i+1);//20000
				planeData [i].upgradeData [j].priceDiamond = 0;
				// 300000000 ticks is 30 seconds, so i = 0, j = 0 gives 150 seconds and i = 12, j =
				// 4 gives 30*9*13 = 3510 seconds.
				planeData [i].upgradeData [j].time = 300000000L * (j+5) * (i+1);//30min - 17h
			}

			for (int j = 0; j < gameSave.planeSave[i].upgradeState.Length; j++) {
				gameSave.planeSave [i].upgradeState [j] = 0;
				gameSave.planeSave [i].upgradeStage [j] = 0;
				gameSave.planeSave [i].upgradeTime [j] = 0;
			}
		}

		//scenes
		gameSave.sceneUnlock = new int[6];

		// Called last because both overwrite entries built above; whatever they leave untouched
		// keeps the formula values from the loops.
		CampaignData ();
		PlaneData (); 
	}

	/// <summary>
	/// Sets every description, then overrides only a few missions. The rest keep Init's values, so
	/// training missions at index 3 to 5, 8 and 9 keep the formula fuel, a one-plane hangar and
	/// sec_weapon 0.
	/// </summary>
	public static void CampaignData () {
		//training campaign
		campaignData[0].missionData[0].descript = "In this first mission we will go through the basic controls.";
		campaignData[0].missionData[1].descript = "You will practice taking off and landing in this training mission.";
		campaignData[0].missionData[2].descript = "Mission 3";
		campaignData[0].missionData[3].descript = "Mission 4";
		campaignData[0].missionData[4].descript = "Mission 5";
		campaignData[0].missionData[5].descript = "Mission 6";
		campaignData[0].missionData[6].descript = "Carrier Landing Part I";
		campaignData[0].missionData[7].descript = "Carrier Landing Part II";
		campaignData[0].missionData[8].descript = "Mission 9";
		campaignData[0].missionData[9].descript = "Mission 10";

		//campaign
		campaignData[1].missionData[0].descript = "Mission 1";                       //id 0
		campaignData[1].missionData[1].descript = "Mission 2";
		campaignData[1].missionData[2].descript = "Mission 3";
		campaignData[1].missionData[3].descript = "Mission 4";
		campaignData[1].missionData[4].descript = "Mission 5";
		campaignData[1].missionData[5].descript = "Mission 6";					//id 5
		campaignData[1].missionData[6].descript = "Mission 7";
		campaignData[1].missionData[7].descript = "Mission 8";
		campaignData[1].missionData[8].descript = "Mission 9";
		campaignData[1].missionData[9].descript = "Mission 10";
		campaignData[1].missionData[10].descript = "Mission 11";                //id 10
		campaignData[1].missionData[11].descript = "Mission 12";
		campaignData[1].missionData[12].descript = "Mission 13";
		campaignData[1].missionData[13].descript = "Mission 14";
		campaignData[1].missionData[14].descript = "Mission 15";
		campaignData[1].missionData[15].descript = "Mission 16";                //id 15
		campaignData[1].missionData[16].descript = "Mission 17";
		campaignData[1].missionData[17].descript = "Mission 18";
		campaignData[1].missionData[18].descript = "Mission 19";
		campaignData[1].missionData[19].descript = "Mission 20";
		campaignData[1].missionData[20].descript = "Mission 21";                //id 20
		campaignData[1].missionData[21].descript = "Mission 22";
		campaignData[1].missionData[22].descript = "Mission 23";
		campaignData[1].missionData[23].descript = "Mission 24";
		campaignData[1].missionData[24].descript = "Mission 25";
		campaignData[1].missionData[25].descript = "Mission 26";                //id 25
		campaignData[1].missionData[26].descript = "Mission 27";
		campaignData[1].missionData[27].descript = "Mission 28";
		campaignData[1].missionData[28].descript = "Mission 29";
		campaignData[1].missionData[29].descript = "Mission 30";					//id 29

		//campaign2
		campaignData[2].missionData[0].descript = "Mission 1";                       //id 0
		campaignData[2].missionData[1].descript = "Mission 2";
		campaignData[2].missionData[2].descript = "Mission 3";
		campaignData[2].missionData[3].descript = "Mission 4";
		campaignData[2].missionData[4].descript = "Mission 5";
		campaignData[2].missionData[5].descript = "Mission 6";					//id 5
		campaignData[2].missionData[6].descript = "Mission 7";
		campaignData[2].missionData[7].descript = "Mission 8";
		campaignData[2].missionData[8].descript = "Mission 9";
		campaignData[2].missionData[9].descript = "Mission 10";
		campaignData[2].missionData[10].descript = "Mission 11";                //id 10
		campaignData[2].missionData[11].descript = "Mission 12";
		campaignData[2].missionData[12].descript = "Mission 13";
		campaignData[2].missionData[13].descript = "Mission 14";
		campaignData[2].missionData[14].descript = "Mission 15";
		campaignData[2].missionData[15].descript = "Mission 16";                //id 15
		campaignData[2].missionData[16].descript = "Mission 17";
		campaignData[2].missionData[17].descript = "Mission 18";
		campaignData[2].missionData[18].descript = "Mission 19";
		campaignData[2].missionData[19].descript = "Mission 20";
		campaignData[2].missionData[20].descript = "Mission 21";                //id 20
		campaignData[2].missionData[21].descript = "Mission 22";
		campaignData[2].missionData[22].descript = "Mission 23";
		campaignData[2].missionData[23].descript = "Mission 24";
		campaignData[2].missionData[24].descript = "Mission 25";
		campaignData[2].missionData[25].descript = "Mission 26";                //id 25
		campaignData[2].missionData[26].descript = "Mission 27";
		campaignData[2].missionData[27].descript = "Mission 28";
		campaignData[2].missionData[28].descript = "Mission 29";
		campaignData[2].missionData[29].descript = "Mission 30";					//id 29

		//training
		campaignData[0].missionData[0].hangerPlanes = new int[1];
		campaignData[0].missionData[0].hangerPlanes[0] = 4;
		campaignData [0].missionData[0].fuel = 2;
		// sec_weapon replaces Init's 0 for this mission, while fuel 2 equals what the formula
		// already gives for j = 0.
		campaignData [0].missionData[0].sec_weapon = 1;

		campaignData[0].missionData[1].hangerPlanes = new int[1];
		campaignData[0].missionData[1].hangerPlanes[0] = 4;
		campaignData [0].missionData[1].fuel = 2;
		campaignData [0].missionData[1].sec_weapon = 4;

		campaignData[0].missionData[2].hangerPlanes = new int[1];
		campaignData[0].missionData[2].hangerPlanes[0] = 4;
		campaignData [0].missionData[2].fuel = 2;
		campaignData [0].missionData[2].sec_weapon = 0;

		campaignData[0].missionData[6].hangerPlanes = new int[1];
		campaignData[0].missionData[6].hangerPlanes[0] = 4;
		campaignData [0].missionData[6].fuel = 2;
		campaignData [0].missionData[6].sec_weapon = 4;

		campaignData[0].missionData[7].hangerPlanes = new int[1];
		campaignData[0].missionData[7].hangerPlanes[0] = 4;
		campaignData [0].missionData[7].fuel = 3;
		campaignData [0].missionData[7].sec_weapon = 4;

		//campaign
		campaignData[1].missionData[0].hangerPlanes = new int[3];
		// Replaces Init's two-entry hangar with three entries for this first mission only;
		// missions 1 to 29 keep two.
		campaignData[1].missionData[0].hangerPlanes[0] = 4;
		campaignData[1].missionData[0].hangerPlanes[1] = 6;
		campaignData[1].missionData[0].hangerPlanes[2] = 8;
		campaignData [1].missionData[0].fuel = 2;
		campaignData [1].missionData[0].sec_weapon = 1;

		//campaign2
		campaignData[2].missionData[0].hangerPlanes = new int[3];
		campaignData[2].missionData[0].hangerPlanes[0] = 3;
		campaignData[2].missionData[0].hangerPlanes[1] = 5;
		campaignData[2].missionData[0].hangerPlanes[2] = 7;
		// sec_weapon is not set for this mission, so it keeps Init's 0.
		campaignData [2].missionData[0].fuel = 2;
	}

	/// <summary>
	/// Overwrites only spec, leaving plus and upgradeData as Init made them; planeData[0] sets four
	/// of its five values, so its spec[4] keeps Init's 0.2.
	/// </summary>
	public static void PlaneData () {
		//active	    and  	    UPGRADEABLE
		planeData[0].spec[0] = 0.15f;planeData[0].spec[1] = 0.15f;planeData[0].spec[2] = 0.3f;planeData[0].spec[3] = 0.15f;//F-15E
		planeData[1].spec[0] = 0.2f;planeData[1].spec[1] = 0.25f;planeData[1].spec[2] = 0.2f;planeData[1].spec[3] = 0.17f;planeData[1].spec[4] = 0.22f;//MiG-21bis
		planeData[2].spec[0] = 0.25f;planeData[2].spec[1] = 0.25f;planeData[2].spec[2] = 0.35f;planeData[2].spec[3] = 0.25f;planeData[2].spec[4] = 0.35f;//F-16
		planeData[3].spec[0] = 0.3f;planeData[3].spec[1] = 0.35f;planeData[3].spec[2] = 0.3f;planeData[3].spec[3] = 0.27f;planeData[3].spec[4] = 0.32f;//MiG-29S
		planeData[4].spec[0] = 0.35f;planeData[4].spec[1] = 0.35f;planeData[4].spec[2] = 0.45f;planeData[4].spec[3] = 0.35f;planeData[4].spec[4] = 0.45f;//F-18T
		planeData[5].spec[0] = 0.4f;planeData[5].spec[1] = 0.45f;planeData[5].spec[2] = 0.4f;planeData[5].spec[3] = 0.37f;planeData[5].spec[4] = 0.42f;//MiG-33
		planeData[6].spec[0] = 0.45f;planeData[6].spec[1] = 0.45f;planeData[6].spec[2] = 0.55f;planeData[6].spec[3] = 0.45f;planeData[6].spec[4] = 0.55f;//Su-35
		planeData[7].spec[0] = 0.5f;planeData[7].spec[1] = 0.55f;planeData[7].spec[2] = 0.5f;planeData[7].spec[3] = 0.47f;planeData[7].spec[4] = 0.52f;//MiG-41
		planeData[8].spec[0] = 0.55f;planeData[8].spec[1] = 0.65f;planeData[8].spec[2] = 0.55f;planeData[8].spec[3] = 0.6f;planeData[8].spec[4] = 0.6f;//F-22A
		planeData[9].spec[0] = 0.67f;planeData[9].spec[1] = 0.64f;planeData[9].spec[2] = 0.62f;planeData[9].spec[3] = 0.65f;planeData[9].spec[4] = 0.7f;//S-100 / Su-47 Berkut
		
		//training
		planeData[10].spec[0] = 0.15f;planeData[10].spec[1] = 0.16f;planeData[10].spec[2] = 0.9f;planeData[10].spec[3] = 0.8f;planeData[10].spec[4] = 0.8f;//Su-27BM training
		planeData[11].spec[0] = 0.2f;planeData[11].spec[1] = 0.2f;planeData[11].spec[2] = 0.8f;planeData[11].spec[3] = 0.7f;planeData[11].spec[4] = 0.7f;//Su-57 training
		planeData[12].spec[0] = 0.18f;planeData[12].spec[1] = 0.15f;planeData[12].spec[2] = 0.3f;planeData[12].spec[3] = 0.0f;planeData[12].spec[4] = 0.0f;//B-52 target
	}

	//save / load data
	public static void SaveGame () {
		//Save Game LOCAL
		string _path = Application.persistentDataPath + "/wos.bin";
		// Writes only gameSave, to the same path LoadGame reads. The using block closes the file
		// even if Serialize throws, and the exception still reaches the caller.
		using (FileStream _file = new FileStream (_path, FileMode.OpenOrCreate, FileAccess.ReadWrite)) {
			BinaryFormatter _bf = new BinaryFormatter ();
			_bf.Serialize (_file, GameData.gameSave);
		}
	}

	//load data
	public static bool LoadGame () {
		string _path = Application.persistentDataPath + "/wos.bin";

		// Without a file, gameSave is left as it was and false is returned, so a caller can keep
		// the defaults from Init.
		if (File.Exists (_path)) {
			using (FileStream _file = new FileStream (_path, FileMode.Open, FileAccess.Read)) {
				BinaryFormatter _bf = new BinaryFormatter ();
				// Set before Deserialize so that type names read from the stream are checked by
				// SaveGameBinder.
				_bf.Binder = new SaveGameBinder ();
				// as gives null if the root object is some other type, and true is still returned
				// below; a rejected type or damaged data throws out of this method instead.
				GameData.gameSave = _bf.Deserialize (_file) as GAMESAVE;
			}

			return true;
		}

		return false;
	}

	//only the save types may be read back from the save file
	private sealed class SaveGameBinder : SerializationBinder {
		/// <summary>
		/// Matched as exact, case-sensitive strings against full type names, so renaming a save
		/// class or moving it into a namespace changes its name and means this list must change
		/// too.
		/// </summary>
		private static readonly string[] allowedTypes = {
			typeof(GAMESAVE).FullName, typeof(PLANESAVE).FullName, typeof(CAMPAIGNSAVE).FullName,
			typeof(int).FullName, typeof(long).FullName
		};

		/// <summary>
		/// Strips one trailing [] so arrays are checked by element type: System.Int32[] checks
		/// System.Int32 and PLANESAVE[] checks PLANESAVE. assemblyName is ignored, and any other
		/// name throws, which aborts Deserialize.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName) {
			string elementName = typeName.EndsWith ("[]") ? typeName.Substring (0, typeName.Length - 2) : typeName;
			if (Array.IndexOf (allowedTypes, elementName) < 0) {
				throw new SerializationException ("Unexpected type in save file: " + typeName);
			}
			// Returning null lets the formatter resolve the accepted type in its usual way.
			return null;
		}
	}
}
