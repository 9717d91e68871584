using UnityEngine;
using UI = UnityEngine.UI;

/// <summary>
/// Shows the mission selected in MenuControl: its text and its picture.
/// </summary>
public class MenuMission : MonoBehaviour
{
    public MenuControl menuControl;
    public MissionPics missionPics;
    public UI.Text textDescript;

    public virtual void InitMission()
    {
        int gameMode = menuControl.gameMode;
        int mID = menuControl.missionID[gameMode];
        textDescript.text = GameData.campaignData[gameMode].missionData[mID].descript;

        Sprite[] pics = missionPics.picsTrain;
        if (gameMode == 1) pics = missionPics.picsCamp01;
        else if (gameMode == 2) pics = missionPics.picsCamp02;
        missionPics.missionPic.sprite = pics[mID];
    }
}
