using UnityEngine;

/// <summary>
/// The menu's texts: tarrDynamic by the index MenuControl reads, tarrModels in GameData.PlaneData's
/// order, and the loading tips that UpdateFade cycles.
/// </summary>
public class MenuText : MonoBehaviour
{
    public string[] tarrDynamic = new string[]{
        "Campaigns", "Survival", "Hardcore Survival", "Hangar", "Settings", "Stats",          //0-5
        "Credits", "Training", "Campaign 1", "Campaign 2", "Upgrade", "Store",                //6-11
        "%", "-", "Mission fuel: ", "Required PV: ", "Build time left: ", "Upgrade ready",    //12-17
        "Upgrade time left: ", "Your tank is full.", "Your tank is full now.",                 //18-20
        "One more fuel in your tank.", "No video available right now.", "Campaign Reward",    //21-23
        "% completed", "Scene Unlocked", "Rate Us", "Do you enjoy the game? Please rate it.", //24-27
        "Not Enough Gold", "-", "Plane Too Weak",                                             //28-30
        "Your plane's PV is below this mission's required PV. Upgrade it or pick another.",   //31
        "Fuel", "You need ", " fuel to start this mission.", "Buy Plane",                     //32-35
        "Do you want to buy this plane?", "Not Enough Funds", "-", "-", "-",                  //36-40
        "Purchase", "-", "You got GG gold.", "You got $CC funds.",                            //41-44
        "You got GG gold and $CC funds.", "-", "-", "Quit", "Do you want to quit the game?"   //45-49
    };

    public string[] tarrModels = new string[]{
        "F-15E", "MiG-21bis", "F-16", "MiG-29S", "F-18T", "MiG-33", "Su-35",
        "MiG-41", "F-22A", "S-100 / Su-47 Berkut", "Su-27BM", "Su-57", "B-52"
    };

    public string[] tips = new string[]{
        "Tip: Upgrade your plane to raise its PV.",
        "Tip: Fuel comes back one tank every 5 minutes.",
        "Tip: Watch a video to get one more fuel."
    };
}
