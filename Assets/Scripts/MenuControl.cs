/*
 * Drives the front-end menu scene. It restores saved settings and the last menu position, spawns a
 * display aircraft for the camera to orbit, and routes UI events through an integer menuID that
 * picks the visible canvas and where ButtonBack returns. Each Update it smooths the orbit camera
 * and animates the fund, diamond and fuel counters toward GameData.gameSave. It also runs the
 * current screen's behaviour: the scene snap-scroller, the credits roll or the post-mission reward
 * sequence. Every 30 fixed steps it regenerates fuel and completes timed plane builds and
 * upgrades. Purchases, ad rewards and upgrades edit GameData.gameSave and call GameData.SaveGame,
 * while ButtonStart writes the chosen run to PlayerPrefs and Mission.dat and fades out to load
 * scene 2.
 */
using UnityEngine;
using UI = UnityEngine.UI;

[System.Serializable]
public class MenuControl : MonoBehaviour
{
    /// <summary>
    /// Bound in Awake to the first JSInterface whose init is 1. Banner calls are guarded with a
    /// null check, so the menu still runs when none is bound.
    /// </summary>
    public JSInterface jsInterface;
    /// <summary>
    /// Taken from the same GameObject as the bound JSInterface.
    /// </summary>
    public MyIAPManager myIAP;
    public MenuMission menuMission;
    /// <summary>
    /// Prefabs indexed by plane ID; InitPlane instantiates airplanes[pID] and plane IDs in
    /// hangerPlanes index into this array.
    /// </summary>
    public Airplane[] airplanes;
    /// <summary>
    /// Performance value per plane ID, set by InitPlane and ButtonSpecs to 25 times the sum of the
    /// four current spec values and compared against a campaign mission's PV requirement.
    /// </summary>
    public float[] planePV;

    /// <summary>
    /// ID of the plane on display, which is the one ButtonStart launches and the purchase and
    /// upgrade buttons act on.
    /// </summary>
    public int planeID;
    /// <summary>
    /// Survival scene index 0..5; the scene scroller keeps it in step with dragSnap as mapID*0.2.
    /// </summary>
    public int mapID;
    /// <summary>
    /// Selected mission for each of the three campaigns, indexed by gameMode whenever gameMode is
    /// below 10.
    /// </summary>
    public int[] missionID;
    /// <summary>
    /// Read from PlayerPrefs in Start; when nonzero on entering a campaign's mission list,
    /// ButtonCampaign starts the reward sequence, and the sequence clears it back to 0.
    /// </summary>
    public int missionPassed = 0;
    /// <summary>
    /// Count of missions with state 1 in the current campaign, computed in reward state 1 and used
    /// to look up rewards and the end of a campaign.
    /// </summary>
    public int missionsPassed;
    /// <summary>
    /// Whole-number completion percent per campaign, as passed missions times 100 over mission
    /// count.
    /// </summary>
    public int[] campaignPercent;
    public UI.Text[] textPercent;
    public int skyID;
    /// <summary>
    /// 0 to 2 are the campaigns, 10 and 20 the two survival lists, 30 the hangar opened from the
    /// main menu.
    /// </summary>
    public int gameMode;
    /// <summary>
    /// Screen code: 0 main, 1 campaign list, 2 and 3 survival scene lists, 4 hangar from main, 5
    /// settings, 6 credits, 7 stats, 10 mission list, 11/21/31 hangars reached from the mission and
    /// scene lists, 12/22/32/42 the upgrade views of hangars 11/21/31/4, and -1 the store.
    /// </summary>
    public int menuID;
    /// <summary>
    /// Screen that ButtonBack reopens; ButtonBack derives it from menuID, and ButtonStore stores
    /// the screen the store was opened from.
    /// </summary>
    public int menuBackID;
    public int specID;
    public float[] playerSpec;
    /// <summary>
    /// 0 pairs with toggleCMode[0] (tilt handler), 1 with toggleCMode[1] (touch handler).
    /// </summary>
    public int controlMode;
    public int invertY;
    public UI.Toggle[] toggleCMode;
    public UI.Toggle toggleInvertY;
    /// <summary>
    /// Scrollbar value 0..1 applied directly as the music AudioSource volume.
    /// </summary>
    public float volume_music = 0.6f;
    /// <summary>
    /// IGM and RPM hold 1 or 0 to mirror their toggles and are written to PlayerPrefs when leaving
    /// settings.
    /// </summary>
    public int IGM;
    public int RPM = 1;
    public UI.Scrollbar barVolume;
    public UI.Toggle toggleIGM;
    public UI.Toggle toggleRPM;

    /// <summary>
    /// Plane IDs browsed in the current hangar, in display order; hanger_i indexes into it.
    /// </summary>
    public int[] hangerPlanes;
    public int hanger_i;
    public UI.Image hangerDot;
    public UI.Image sceneDot;
    /// <summary>
    /// Hangar page dots, one per hangerPlanes entry, rebuilt by ButtonScene.
    /// </summary>
    public UI.Image[] dots;
    public UI.Image[] dotsMission;
    public UI.Image[] dotsScene;
    /// <summary>
    /// Dot sprites chosen by state: index 2 for unlocked, passed or owned items, 1 for missions not
    /// yet passed and planes being built, 0 for locked items.
    /// </summary>
    public Sprite[] dotSprite;
    public UI.Image[] imageScene;
    public Sprite picsLocked;
    public Sprite[] picsScene;
    public Sprite[] picsCampaign;
    /// <summary>
    /// Fifteen display strings copied into textPrice by ButtonStore; index i lines up with the
    /// product index given to ButtonBuyProduct and buyProduceSuccess.
    /// </summary>
    private string[] price = new string[]{"US$0.99","US$1.99","US$4.99","US$9.99","US$19.99","US$49.99",
                      "US$0.99","US$1.99","US$4.99","US$9.99","US$19.99","US$49.99",
                      "US$0.99","US$1.99","US$4.99"};

    /// <summary>
    /// The display aircraft currently spawned; InitPlane destroys it before creating the next one.
    /// </summary>
    public Airplane player;
    public Transform initTrans;
    /// <summary>
    /// Pivot the menu camera looks at; each frame its yaw turns by orbitXY.x and its pitch by
    /// orbitXY.y.
    /// </summary>
    public Transform Orbit;
    /// <summary>
    /// Idle spin direction: 1 or -1 on the main menu, following the last drag direction, and 0 on
    /// other screens so the plane stays still.
    /// </summary>
    private int dir = 1;

    /// <summary>
    /// camPos.localPosition.z sets the orbit distance, and menuCam copies camPos's world position
    /// every frame.
    /// </summary>
    public Transform camPos;
    public Transform menuCam;

    /// <summary>
    /// orbitXY is the smoothed per-frame rotation in degrees (x yaw, y pitch); lastXY is the mouse
    /// position on the previous frame.
    /// </summary>
    public Vector2 lastXY;
    public Vector2 orbitXY;
    public bool dragPlane;

    public Cubemap cubeMap;

    /// <summary>
    /// Mouse x at the start of a swipe on the mission card, compared in MissionDragEnd.
    /// </summary>
    public float missionX;

    public UI.Text textTitle;
    public UI.Text textFund;
    public UI.Text textDiamond;
    public UI.Text textFuel;
    public UI.Text textFuelDial;
    public UI.Text[] textPrice;

    public Transform canvasMain;
    public Transform canvasHanger;
    public Transform canvasStore;
    public Transform canvasScene;
    public Transform canvasCampaign;
    public Transform canvasMission;
    public Transform canvasSetting;
    public Transform canvasCredit;
    public Transform canvasStats;
    public UI.Text textCredit;
    public UI.Text textStats;

    public UI.ScrollRect scrollDiamond;
    public UI.ScrollRect scrollFund;
    public Transform scrollPack;
    public UI.ScrollRect scrollScene;
    public UI.Image fadeImage;
    /// <summary>
    /// fadeDir -1 fades in, 1 fades out and loads the game, 2 fades out then back in, 0 is idle;
    /// fadeCount is the frame counter that gives the alpha.
    /// </summary>
    public int fadeDir;
    public int fadeCount;

    public Transform[] uiTutorial;
    public Transform menuLocked;
    public Transform menuUnlocked;
    public Transform imageCompleted;
    /// <summary>
    /// State of the post-mission sequence run by UpdateReward; 0 means idle, and Escape acts as
    /// Back only at 0.
    /// </summary>
    public int rewardState;
    public RectTransform[] rewardHide;
    public UI.Image imageSceneUnlocked;
    public UI.Text textRewardPercent;
    public UI.Text textRewardGold;
    public UI.Text textUnlockGold;
    public UI.Image imageRewardCampaign;

    /// <summary>
    /// Set when credits were opened at the end of a campaign, so leaving the credits goes to the
    /// campaign list rather than to settings.
    /// </summary>
    public bool isEndCredit;

    public Transform menuPlane;
    public Transform panelStart;
    public Transform panelUpgrade;
    public Transform panelTraining;
    public Transform panelInfo;
    public Transform panelBuy;
    public Transform panelFinish;
    public RectTransform panelSpec;
    public Transform panelSceneLocked;
    public Transform panelSceneUnlocked;

    public Transform[] upgradeEnabled;
    public Transform[] upgradeDisabled;
    public UI.Text textFinishTime;
    public Transform menuUpgrade;
    public UI.Text textModel;
    public UI.Text textPV;
    public UI.Text textMissionCost;
    public UI.Text textMissionPV;
    public UI.Text[] textUTime;
    public UI.Text[] textSpecStages;
    public UI.Text[] textBPrice;
    public UI.Text[] textUPrice;
    public UI.Text[] textUPriceGold;
    public UI.Text textBFPrice;
    public UI.Text[] textUFPrice;
    public UI.Text[] textUFinished;

    public UI.Text textTime;
    public Transform dialog;
    public UI.Text dialogTitle;
    public UI.Text dialogDesc;
    public Transform dialogStore;
    public Transform buttonDialBuy;
    public Transform buttonDialDiam;
    public Transform buttonDialFund;
    public Transform buttonDialFuel;
    public Transform buttonDialFuelFull;
    public Transform buttonDialQuit;
    public Transform buttonDialOK;
    public Transform buttonDialRate;
    public Transform buttonDialUnlock;
    public Transform buttonDialReward;
    public Transform[] buttonUpgradeBuy;
    public Transform[] buttonUpgradeBuyGold;
    public Transform[] buttonUpgradeFin;
    public Transform buttonLeft;
    public Transform buttonRight;
    public UI.Toggle toggleDiamond;
    public UI.Toggle toggleFund;
    public UI.Toggle togglePack;
    public UI.Toggle[] toggleSky;
    public UI.Toggle[] toggleSettings;
    public Transform[] panelSettings;
    public UI.Button[] buttonCloud;
    public UI.Text textCloud;
    public RectTransform[] uiSpec;
    public RectTransform[] uiDelta;

    /// <summary>
    /// Displayed values that trail GameData.gameSave; UpdateNumbers moves them toward the saved
    /// values each frame.
    /// </summary>
    public long funds;
    public long diamonds;
    public int fuel;
    /// <summary>
    /// Diamond price to finish the current plane's build (finishBD) or each upgrade slot (finishUD)
    /// at once, recomputed by UpdateTime.
    /// </summary>
    public long finishBD;
    public long[] finishUD = new long[4];
    public long startTicks;
    /// <summary>
    /// Wraps 0..29 in FixedUpdate and gates how often Update calls UpdateTime.
    /// </summary>
    public int frameCount;

    /// <summary>
    /// Fixed steps spent in the current reward state; dialog buttons set it to 31 to release states
    /// that wait for a dialog.
    /// </summary>
    public int rewardCount;
    public bool dragScene;
    /// <summary>
    /// Target normalized scroll position for the scene list, in steps of 0.2.
    /// </summary>
    public float dragSnap;
    /// <summary>
    /// 0 accepts a fling; 1 waits for the scroll speed to drop below 500 before another fling can
    /// move the snap.
    /// </summary>
    public int dragState;

    public Transform splashImage;
    public Texture[] splashPics;
    public UI.Text textTips;
    /// <summary>
    /// Index of the next loading tip, persisted so tips continue in order across launches.
    /// </summary>
    public int tips_i;

    public AudioSource menu_music;
    public AudioSource menu_sound;
    public AudioSource menu_sound2;
    public AudioClip[] sound_clips;
    /// <summary>
    /// Track which counter animations are running, so the shared count sound is stopped only when
    /// both fund and diamond counters are idle.
    /// </summary>
    public bool isDiamPlay;
    public bool isFundPlay;
    public bool isFuelPlay;

    public MenuText menuText;

    /// <summary>
    /// Set in Awake so other scripts can reach the active menu.
    /// </summary>
    public static MenuControl instance;

    /// <summary>
    /// Runs before Start. Binds the persistent JSInterface, makes sure save data exists, shows the
    /// first-run tutorial hints and starts a fade-in from a fully opaque fadeImage.
    /// </summary>
    public virtual void Awake()
    {
        canvasMain.GetChild(4).gameObject.SetActive(false);  //成就放在channelSDK界面上面了

        // The same icon call is repeated wherever the player returns to the main menu, and
        // HiddenVideoIcon is called on the routes away from it.
        Adunion4Unity.Instance.ShowVideoIcon("DIAMOND","14",40,1,176,53,false);//钻石按钮┶点击自动弹出视频

        instance = this;

        // Several JSInterface objects can exist; the first with init == 1 is linked back to this
        // menu, and its gameControl is cleared. If none matches, jsInterface and myIAP keep their
        // Inspector values.
        JSInterface[] j = (JSInterface[])FindObjectsOfType(typeof(JSInterface));
        for (int i=0; i<j.Length; i++)
        {
            if (j[i].init == 1)
            {
                jsInterface = j[i];
                j[i].menuControl = this;
                j[i].gameControl = null;
                myIAP = j[i].gameObject.GetComponent(typeof(MyIAPManager)) as MyIAPManager;
                break;
            }
        }

        // GameData.gameSave is static and outlives scene loads, so it is initialised and loaded
        // only on the first menu entry of a run.
        if (GameData.gameSave == null)
        {
            GameData.Init();
            GameData.LoadGame();
        }
        // missionStarts rises in ButtonStart for campaign missions, so these hints show until the
        // first campaign mission is started.
        if (GameData.gameSave.missionStarts == 0)
        {
            uiTutorial[0].gameObject.SetActive(true);
            uiTutorial[1].gameObject.SetActive(true);
        }

        // Global shader values read by the scene's materials: a white GlobalColor and the CubeMap
        // texture.
        Shader.SetGlobalColor("GlobalColor",new Color(1.0f,1.0f,1.0f,1.0f));
        Shader.SetGlobalTexture("CubeMap",cubeMap);
        // Starts at alpha 60/60; UpdateFade lowers fadeCount by one per Update frame and hides the
        // image when it reaches 0.
        fadeDir = -1;
        fadeCount = 60;
        fadeImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Restores the menu from PlayerPrefs, builds the plane and counters, and reopens the screen
    /// recorded in MenuID, so a return from a game lands on the survival list or mission list it
    /// started from. Missing keys leave the Inspector defaults in place.
    /// </summary>
    public virtual void Start()
    {
        int pID = 0;
        if (PlayerPrefs.HasKey("GameMode")) gameMode = PlayerPrefs.GetInt("GameMode");
        if (PlayerPrefs.HasKey("MapID")) mapID = PlayerPrefs.GetInt("MapID");
        if (PlayerPrefs.HasKey("MissionID0")) missionID[0] = PlayerPrefs.GetInt("MissionID0");
        if (PlayerPrefs.HasKey("MissionID1")) missionID[1] = PlayerPrefs.GetInt("MissionID1");
        if (PlayerPrefs.HasKey("MissionID2")) missionID[2] = PlayerPrefs.GetInt("MissionID2");
        if (PlayerPrefs.HasKey("MissionPassed")) missionPassed = PlayerPrefs.GetInt("MissionPassed");
        if (PlayerPrefs.HasKey("SkyID")) skyID = PlayerPrefs.GetInt("SkyID");
        if (PlayerPrefs.HasKey("MenuID")) menuID = PlayerPrefs.GetInt("MenuID");
        // The saved plane goes into a local because InitPlane sets planeID itself.
        if (PlayerPrefs.HasKey("PlaneID")) pID = PlayerPrefs.GetInt("PlaneID");
        if (PlayerPrefs.HasKey("volume_music")) volume_music = PlayerPrefs.GetFloat("volume_music");
        if (PlayerPrefs.HasKey("IGM")) IGM = PlayerPrefs.GetInt("IGM");
        if (PlayerPrefs.HasKey("RPM")) RPM = PlayerPrefs.GetInt("RPM");
        if (PlayerPrefs.HasKey("tips_i")) tips_i = PlayerPrefs.GetInt("tips_i");
        if (PlayerPrefs.HasKey("ControlMode")) controlMode = PlayerPrefs.GetInt("ControlMode");
        if (PlayerPrefs.HasKey("InvertY")) invertY = PlayerPrefs.GetInt("InvertY");

        // Any controlMode other than 0 or 1 leaves both toggles as they are.
        if (controlMode == 0) toggleCMode[0].isOn = true;
        else if (controlMode == 1) toggleCMode[1].isOn = true;
        if (invertY == 1) toggleInvertY.isOn = true;
        else toggleInvertY.isOn = false;

        barVolume.value = volume_music;
        menu_music.volume = volume_music;
        if (IGM == 1) toggleIGM.isOn = true;
        else toggleIGM.isOn = false;
        if (RPM == 1) toggleRPM.isOn = true;
        else toggleRPM.isOn = false;

        // InitPlane runs after gameMode and missionID are restored, because it reads them to fill
        // in the mission cost and PV text.
        InitPlane(pID);

        // MenuID is used once: it is reset in PlayerPrefs right after being read, so a later cold
        // launch opens the main menu unless something writes it again.
        PlayerPrefs.SetInt("MenuID",0);
        // Integer percent: 7 passed of 10 gives 7*100/10 = 70, and 1 of 3 gives 33. An empty
        // missionState array would throw on the division, and campaignPercent and textPercent need
        // at least as many entries as campaignSave.
        for (int i=0; i<GameData.gameSave.campaignSave.Length; i++)
        {
            campaignPercent[i] = 0;
            for (int j=0; j<GameData.gameSave.campaignSave[i].missionState.Length; j++)
            {
                if (GameData.gameSave.campaignSave[i].missionState[j] == 1)
                    campaignPercent[i] += 1;
            }
            campaignPercent[i] = campaignPercent[i] * 100 / GameData.gameSave.campaignSave[i].missionState.Length;
            textPercent[i].text = campaignPercent[i] + menuText.tarrDynamic[12];
        }
        // Overall completion weights campaign 0 at 20% and campaigns 1 and 2 at 40% each; percents
        // of 100, 50 and 0 give 20 + 20 + 0 = 40.
        GameData.gameSave.totalPercent = 0.2f*campaignPercent[0] + 0.4f*campaignPercent[1] + 0.4f*campaignPercent[2];

        // The displayed counters start equal to the saved values, so UpdateNumbers has nothing to
        // animate on entry.
        funds = GameData.gameSave.funds;
        diamonds = GameData.gameSave.diamonds;
        fuel = GameData.gameSave.fuel;
        textFund.text = funds.ToString("#,##0");
        textDiamond.text = diamonds.ToString("#,##0");
        textFuel.text = fuel.ToString("#,##0") + "/" + GameData.maxFuel.ToString("#,##0");
        textFuelDial.text = "<color=brown><size=80>"+fuel.ToString("#,##0")+"</size></color>/"+
                                GameData.maxFuel.ToString("#,##0");

        AudioListener.pause = false;

        // eulerAngles and localPosition return struct copies, so each component is edited on a
        // copy and written back. The result is pitch 2°, yaw 150° and the camera 30 units behind
        // the pivot.
        Vector3 orbitAngles = Orbit.eulerAngles;
        orbitAngles.x = 2;
        Orbit.eulerAngles = orbitAngles;
        orbitAngles = Orbit.eulerAngles;
        orbitAngles.y = 150;
        Orbit.eulerAngles = orbitAngles;
        Vector3 camLocal = camPos.localPosition;
        camLocal.z = -30;
        camPos.localPosition = camLocal;
        dir = 1;

        // mapID 0..5 maps to snap points 0, 0.2, ..., 1.0. The view starts 0.2 past the snap so
        // Update glides it into place.
        dragSnap = mapID*0.2f;
        scrollScene.horizontalNormalizedPosition = dragSnap+0.2f;
        // The store lists are placed at the same position that ButtonStore and the store toggles
        // use.
        scrollFund.horizontalNormalizedPosition = -2.0f;
        scrollDiamond.horizontalNormalizedPosition = -2.0f;

        // Every canvas is hidden first so that exactly one is enabled below.
        HideAllMenu();
        menu_music.Play();

        // Screens 2 and 3 re-enter the survival scene lists, and 10 reopens the mission list for
        // gameMode, where a nonzero missionPassed starts the reward sequence. Any unknown code
        // falls back to the main menu.
        if (menuID == 0)
            canvasMain.gameObject.SetActive(true);
        else if (menuID == 2)
            ButtonSurvival(10);
        else if (menuID == 3)
            ButtonSurvival(20);
        else if (menuID == 10) {
            ButtonCampaign(gameMode);
        } else {
            menuID = 0;
            canvasMain.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Counts fixed steps, so these timers follow the physics rate rather than the frame rate.
    /// rewardCount advances here only on the mission list while rewardState is below 4, so states
    /// 4, 5 and 6 hold until a dialog button sets rewardCount to 31.
    /// </summary>
    public virtual void FixedUpdate()
    {
        frameCount++;
        if (frameCount == 30) frameCount = 0;
        if (menuID==10 && rewardState < 4) rewardCount++;
    }

    /// <summary>
    /// Per frame: Escape as Back, then the orbit camera, the fuel and build timers, the counters
    /// and the fade, and finally whatever the current screen animates.
    /// </summary>
    public virtual void Update()
    {
        if (rewardState == 0 && Input.GetKeyUp(KeyCode.Escape)) ButtonBack();

        // Resetting on press keeps the first drag frame from jumping by the distance from a stale
        // mouse position.
        if (Input.GetMouseButtonDown(0)) lastXY = Input.mousePosition;
        // Without a drag, orbitXY eases 10% per frame toward (dir*deltaTime*10, 0). That gives an
        // idle spin of about 10° per second and damps out leftover drag momentum.
        if (dragPlane)
        {
            Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // While dragging, orbitXY moves 80% of the way to one fifth of this frame's mouse
            // delta. A 50-pixel sideways move targets 10, so from rest orbitXY.x becomes 8 and the
            // plane turns 8° that frame.
            orbitXY += 0.8f * ((0.2f * (mousePos - lastXY)) - orbitXY);
            // On the main menu the drag direction sets which way the idle spin continues after
            // release; other screens set dir to 0.
            if (menuID==0)
            {
                if (orbitXY.x > 0) dir = 1;
                else dir = -1;
            }
            else dir = 0;
        }
        else orbitXY += 0.1f * ((dir*Time.deltaTime*new Vector2(10,0)) - orbitXY);

        lastXY = Input.mousePosition;

        // The pivot height eases 2% per frame toward the plane's GroundOffset.y, so it re-centres
        // after InitPlane swaps models.
        float tempH = Orbit.position.y + 0.02f*(player.GroundOffset.y - Orbit.position.y);
        Vector3 orbitPos = Orbit.position;
        orbitPos.y = tempH;
        Orbit.position = orbitPos;
        float tempX = Orbit.eulerAngles.y + orbitXY.x;
        Vector3 orbitAngles = Orbit.eulerAngles;
        orbitAngles.y = tempX;
        Orbit.eulerAngles = orbitAngles;
        // Pitch is clamped to 0..40°; orbitXY.y is subtracted, so dragging upward lowers the
        // pitch.
        float tempZ = Mathf.Clamp(Orbit.eulerAngles.x - orbitXY.y,0,40);
        orbitAngles = Orbit.eulerAngles;
        orbitAngles.x = tempZ;
        Orbit.eulerAngles = orbitAngles;

        Vector3 camLocal = camPos.localPosition;
        // Distance follows the plane's ThirdCam.z: above -24 the target is 1.5 times that value,
        // otherwise -36. Scaling the gap by deltaTime gives an exponential approach that covers
        // about 63% of it per second.
        if (player.ThirdCam.z > -24)
        {
            camLocal.z += Time.deltaTime*(1.5f*player.ThirdCam.z - camPos.localPosition.z);
        }
        else
        {
            camLocal.z += Time.deltaTime*(-36 - camPos.localPosition.z);
        }
        camPos.localPosition = camLocal;

        menuCam.position = camPos.position;
        menuCam.LookAt(Orbit);
        // Off the main and credits screens, the camera tilts 1.5° further down after LookAt, which
        // moves the plane up in the view.
        if (menuID!=0 && menuID!=6)
        {
            Vector3 camAngles = menuCam.eulerAngles;
            camAngles.x += 1.5f;
            menuCam.eulerAngles = camAngles;
        }
        // frameCount stays 0 for one fixed step, so UpdateTime can run on none, one or several
        // frames per 30-step cycle.
        if (frameCount == 0) UpdateTime();
        UpdateNumbers();
        UpdateFade();

        // A fling faster than 500 px/s moves the snap by one scene (0.2), and dragState 1 then
        // blocks further steps until the speed falls below 500, so one fling moves one scene. A
        // negative velocity, with the content moving left, goes to the next scene.
        if (menuID == 2 || menuID == 3)
        {
            if (scrollScene.horizontalNormalizedPosition >= 0 &&
                scrollScene.horizontalNormalizedPosition <= 1 && !dragScene)
            {
                if (dragState == 0)
                {
                    if (dragSnap < 1 && scrollScene.velocity.x < -500)
                    {
                        dragSnap += 0.2f;
                        dragState = 1;
                        // mapID comes back from the snap by truncation: 0.4*5 = 2.
                        mapID = (int)(dragSnap*5);
                        UpdateMap();
                    }
                    else if (dragSnap > 0 && scrollScene.velocity.x > 500)
                    {
                        dragSnap -= 0.2f;
                        dragState = 1;
                        mapID = (int)(dragSnap*5);
                        UpdateMap();
                    }
                }
                else if (dragState == 1)
                {
                    if (Mathf.Abs(scrollScene.velocity.x) < 500) dragState = 0;
                }
                // Outside a drag the scroll eases toward dragSnap at 8 times the gap per second.
                // Positions outside 0..1 skip this block and leave the movement to the ScrollRect.
                scrollScene.horizontalNormalizedPosition +=
                    Time.deltaTime * 8 * (dragSnap - scrollScene.horizontalNormalizedPosition);
            }
        }
        else if (menuID == 6)
        {
            // The credit text rises 60 units per second and fades in at 0.5 alpha per second up to
            // 0.78. Past y 2150 it ends, going to the campaign list after an end-of-campaign roll
            // and through ButtonBack otherwise.
            Vector3 creditPos = textCredit.transform.localPosition;
            creditPos.y += Time.deltaTime*60;
            textCredit.transform.localPosition = creditPos;
            Color creditColor = textCredit.color;
            if (creditColor.a < 0.78f) creditColor.a +=
                Time.deltaTime * 0.5f;
            else creditColor.a = 0.78f;
            textCredit.color = creditColor;

            if (textCredit.transform.localPosition.y > 2150)
            {
                if (isEndCredit)
                {
                    HideAllMenu();
                    ButtonCampaigns();
                    isEndCredit = false;
                }
                else
                    ButtonBack();
            }
        }
        else if (menuID==10)
        {
            // In state 0, UpdateReward matches no branch and does nothing.
            UpdateReward();
        }
    }

    /// <summary>
    /// Redraws the six survival scene dots and shows the locked or unlocked panel for mapID.
    /// dotsScene, sceneUnlock and picsScene need at least six entries; ButtonSurvival builds
    /// dotsScene with exactly six.
    /// </summary>
    public virtual void UpdateMap()
    {
        for (int i=0; i<6; i++)
        {
            dotsScene[i].transform.localScale = 1.0f*Vector3.one;
            if (GameData.gameSave.sceneUnlock[i] == 1) dotsScene[i].sprite = dotSprite[2];
            else dotsScene[i].sprite = dotSprite[0];
        }
        // All dots are reset to scale 1 first, so only the selected scene is drawn at 1.5.
        dotsScene[mapID].transform.localScale = 1.5f*Vector3.one;

        if (GameData.gameSave.sceneUnlock[mapID] == 1)
        {
            panelSceneLocked.gameObject.SetActive(false);
            panelSceneUnlocked.gameObject.SetActive(true);
        }
        else
        {
            panelSceneLocked.gameObject.SetActive(true);
            panelSceneUnlocked.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Frame-counted fade in which alpha is fadeCount/60, clamped to 0..1. With -1 it counts down
    /// and hides the image at 0; with 2 it counts up to 60, then turns into -1. With 1 it counts up
    /// to 60, shows the splash and the next tip, keeps counting while opaque, and loads scene 2 at
    /// 360. Each step is one Update frame, so the times depend on frame rate.
    /// </summary>
    public virtual void UpdateFade()
    {
        if (fadeDir != 0)
        {
            if (fadeDir > 0) fadeCount++;
            else fadeCount--;
            Color fadeColor = fadeImage.color;
            fadeColor.a = Mathf.Clamp01(fadeCount/60.0f);
            fadeImage.color = fadeColor;

            if (fadeDir == -1 && fadeCount == 0)
            {
                fadeDir = 0;
                fadeImage.gameObject.SetActive(false);
            }
            else if (fadeDir == 2 && fadeCount == 60)
            {
                fadeDir = -1;
            }
            else if (fadeDir == 1 && fadeCount == 60)
            {
                (splashImage.GetComponent(typeof(UI.RawImage)) as UI.RawImage).texture =
                    splashPics[GameData.gameSave.missionStarts%splashPics.Length];
                // The splash picture cycles with missionStarts. tips_i advances and wraps so each
                // load shows the next tip, and it is saved so the order carries over to the next
                // launch.
                splashImage.gameObject.SetActive(true);
                textTips.text = menuText.tips[tips_i];
                tips_i++;
                if (tips_i > menuText.tips.Length-1) tips_i = 0;
                PlayerPrefs.SetInt("tips_i",tips_i);
            }
            else if (fadeDir == 1 && fadeCount == 360)
            {
                // fadeDir is cleared before the load, so the load is requested once.
                fadeDir = 0;
                UnityEngine.SceneManagement.SceneManager.LoadScene(2);
            }
        }
    }

    /// <summary>
    /// Timer pass, called from Update every 30 fixed steps and directly by screens that need fresh
    /// numbers. It regenerates fuel from the saved fuelTime and completes plane builds and upgrades
    /// whose finish tick has passed. For the plane on display it also refreshes the countdowns and
    /// the diamond price for finishing early.
    /// </summary>
    public virtual void UpdateTime()
    {
        // fuelTime is the UtcNow tick when the next fuel point is due. While that tick is in the
        // future, fuelOverdue is negative and its negation is the countdown shown in textTime.
        long fuelOverdue = System.DateTime.UtcNow.Ticks - GameData.gameSave.fuelTime;
        System.TimeSpan timeSpan = new System.TimeSpan(-fuelOverdue);
        textTime.text = timeSpan.Hours.ToString("D2")+":"+timeSpan.Minutes.ToString("D2")+":"+
            timeSpan.Seconds.ToString("D2");

        if (fuelOverdue > 0)
        {
            // Catch-up once the due tick has passed. With a period T and 2.5T overdue, q = 2, so 3
            // points are added (the one due plus two whole periods). The leftover 0.5T is taken
            // off the next period, so the next point is due 0.5T from now.
            long q = fuelOverdue/GameData.fuelTicks;
            GameData.gameSave.fuel = (int)(GameData.gameSave.fuel + (q+1));
            fuelOverdue -= GameData.fuelTicks*q;
            GameData.gameSave.fuelTime = System.DateTime.UtcNow.Ticks + GameData.fuelTicks -fuelOverdue;

            // At the cap, fuel is clamped and the timer restarts a full period from now.
            if (GameData.gameSave.fuel > GameData.maxFuel)
            {
                GameData.gameSave.fuel = GameData.maxFuel;
                GameData.gameSave.fuelTime = System.DateTime.UtcNow.Ticks + GameData.fuelTicks;
            }
            GameData.SaveGame();
            // If the fuel dialog is open when fuel fills, it switches to its full-tank text and
            // button.
            if (GameData.gameSave.fuel == GameData.maxFuel && rewardState == 0 && buttonDialFuel.gameObject.activeSelf)
            {
                dialogDesc.text = menuText.tarrDynamic[19];
                textTime.gameObject.SetActive(false);
                buttonDialFuelFull.gameObject.SetActive(true);
                buttonDialFuel.gameObject.SetActive(false);
            }
        }

        // State 2 means a build is running until finishTime; once that passes the plane becomes
        // state 1. If it is the plane on display, its panels switch from finish to start or
        // upgrade, and planes 10 to 12 get the disabled upgrade control.
        for (int p=0; p<GameData.gameSave.planeSave.Length; p++)
        {
            if (GameData.gameSave.planeSave[p].state == 2)
            {
                if (GameData.gameSave.planeSave[p].finishTime < System.DateTime.UtcNow.Ticks)
                {
                    GameData.gameSave.planeSave[p].state = 1;
                    GameData.gameSave.planeSave[p].finishTime = 0;
                    // Any hangar screen refreshes its dots so the finished plane's dot changes
                    // sprite.
                    if (menuID==11 || menuID==21 || menuID==31 || menuID==4) UpdateHanger();

                    if (p == planeID)
                    {
                        textFinishTime.text = string.Empty;
                        if (menuID == 4)
                        {
                            panelStart.gameObject.SetActive(false);
                            panelUpgrade.gameObject.SetActive(true);
                            if (p>=10 && p<13)
                            {
                                upgradeEnabled[1].gameObject.SetActive(false);
                                upgradeDisabled[1].gameObject.SetActive(true);
                            }
                            else
                            {
                                upgradeEnabled[1].gameObject.SetActive(true);
                                upgradeDisabled[1].gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            panelStart.gameObject.SetActive(true);
                            if (p>=10 && p<13)
                            {
                                upgradeEnabled[0].gameObject.SetActive(false);
                                upgradeDisabled[0].gameObject.SetActive(true);
                            }
                            else
                            {
                                upgradeEnabled[0].gameObject.SetActive(true);
                                upgradeDisabled[0].gameObject.SetActive(false);
                            }
                            panelUpgrade.gameObject.SetActive(false);
                        }
                        panelTraining.gameObject.SetActive(false);
                        panelBuy.gameObject.SetActive(false);
                        panelFinish.gameObject.SetActive(false);
                    }
                    if (p == planeID) ButtonSpecs();

                    GameData.SaveGame();
                }
                else if (p == planeID)
                {
                    // Hours come from TotalHours, so builds longer than a day still show in full,
                    // for example 26:05:00.
                    timeSpan = new System.TimeSpan(GameData.gameSave.planeSave[p].finishTime - System.DateTime.UtcNow.Ticks);
                    long hours = (long)timeSpan.TotalHours;
                    textFinishTime.text = menuText.tarrDynamic[16]+
                        hours.ToString("D2")+":"+timeSpan.Minutes.ToString("D2")+":"+
                        timeSpan.Seconds.ToString("D2");

                    // The finish price grows with roughly the cube root of the minutes left. 60
                    // minutes gives 2*60^0.33 ≈ 7.7, stored as 7, and 1 minute gives 2. Under
                    // about 7 seconds the result truncates to 0 and is raised to the minimum of 1.
                    finishBD = (long)(2 * (Mathf.Pow((float)timeSpan.TotalMinutes,0.33f)));
                    if (finishBD < 1) finishBD = 1;
                    textBFPrice.text = finishBD.ToString("#,##0");
                }
            }

            // The four upgrade slots follow the same pattern. upgradeState 2 runs until
            // upgradeTime, after which the slot returns to 0 and its stage rises by one. The plane
            // on display also gets a per-slot countdown and a finishUD price from the same
            // formula.
            for (int i=0; i<GameData.gameSave.planeSave[p].upgradeState.Length; i++)
            {
                if (GameData.gameSave.planeSave[p].upgradeState[i] == 2)
                {
                    if (GameData.gameSave.planeSave[p].upgradeTime[i] < System.DateTime.UtcNow.Ticks)
                    {
                        GameData.gameSave.planeSave[p].upgradeState[i] = 0;
                        GameData.gameSave.planeSave[p].upgradeStage[i] += 1;
                        GameData.gameSave.planeSave[p].upgradeTime[i] = 0;

                        if (p == planeID) ButtonSpecs();

                        GameData.SaveGame();
                    }
                    else if (p == planeID)
                    {
                        timeSpan = new System.TimeSpan(GameData.gameSave.planeSave[p].upgradeTime[i] - System.DateTime.UtcNow.Ticks);
                        long hours = (long)timeSpan.TotalHours;
                        textUTime[i].text = menuText.tarrDynamic[18]+
                            hours.ToString("D2")+":"+timeSpan.Minutes.ToString("D2")+":"+
                            timeSpan.Seconds.ToString("D2");

                        finishUD[i] = (long)(2 * (Mathf.Pow((float)timeSpan.TotalMinutes,0.33f)));
                        if (finishUD[i] < 1) finishUD[i] = 1;
                        textUFPrice[i].text = finishUD[i].ToString("#,##0");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Animates the displayed counters toward gameSave so changes count visibly. Funds move 5% of
    /// the gap per frame and snap when within 20: 1,000 heading to 2,000 shows 1,050, then 1,097.
    /// Diamonds move 5% while more than 100 apart, then by one per frame, and fuel steps by one.
    /// The shared counter sound stops only when neither funds nor diamonds are moving.
    /// </summary>
    public virtual void UpdateNumbers()
    {
        if (funds != GameData.gameSave.funds)
        {
            // The cast truncates, so for gaps under 20 the step would round to zero; the snap on
            // the next line lets the animation finish.
            funds = (long)(funds + 0.05f*(GameData.gameSave.funds - funds));
            if (Mathf.Abs(GameData.gameSave.funds-funds) < 20) funds = GameData.gameSave.funds;
            textFund.text = funds.ToString("#,##0");
            if (!isFundPlay)
            {
                menu_sound2.Play();
                isFundPlay = true;
            }
        }
        else if (isFundPlay)
        {
            if (!isDiamPlay) menu_sound2.Stop();
            isFundPlay = false;
        }

        if (diamonds != GameData.gameSave.diamonds)
        {
            if (Mathf.Abs(GameData.gameSave.diamonds-diamonds) > 100) diamonds = (long)(diamonds + 0.05f*(GameData.gameSave.diamonds - diamonds));
            else if (diamonds < GameData.gameSave.diamonds) diamonds ++;
            else if (diamonds > GameData.gameSave.diamonds) diamonds --;
            textDiamond.text = diamonds.ToString("#,##0");
            if (!isDiamPlay)
            {
                menu_sound2.Play();
                isDiamPlay = true;
            }
        }
        else if (isDiamPlay)
        {
            if (!isFundPlay) menu_sound2.Stop();
            isDiamPlay = false;
        }

        if (fuel != GameData.gameSave.fuel)
        {
            if (fuel < GameData.gameSave.fuel)
            {
                fuel ++;
                if (!isFuelPlay)
                {
                    // The fuel sound plays once per rise and not when fuel falls.
                    PlaySound(3);
                    isFuelPlay = true;
                }
            }
            else if (fuel > GameData.gameSave.fuel) fuel --;
            textFuel.text = fuel.ToString("#,##0")+"/"+GameData.maxFuel.ToString("#,##0");
            textFuelDial.text = "<color=brown><size=80>"+fuel.ToString("#,##0")+"</size></color>/"+
                                GameData.maxFuel.ToString("#,##0");

        }
        else if (isFuelPlay) isFuelPlay = false;
    }

    /// <summary>
    /// A new scene drag resets dragState, so the next fling can move the snap again.
    /// </summary>
    public virtual void SceneDragBegin() {dragScene = true; dragState = 0;}
    public virtual void SceneDragEnd() { dragScene = false; }
    /// <summary>
    /// Plane-orbit drag hooks; while dragPlane is set, Update takes rotation from the mouse.
    /// </summary>
    public virtual void DragBegin() { dragPlane = true; }
    public virtual void DragEnd() { dragPlane = false; }

    /// <summary>
    /// A swipe more than 10 pixels right selects the previous mission and more than 10 left the
    /// next; shorter moves do nothing.
    /// </summary>
    public virtual void MissionDragBegin() { missionX = Input.mousePosition.x; }
    public virtual void MissionDragEnd()
    {
        if (Input.mousePosition.x - missionX > 10) ButtonMissionL();
        else if (Input.mousePosition.x - missionX < -10) ButtonMissionR();
    }

    /// <summary>
    /// Replaces the display aircraft with airplanes[pID] and fills the four spec bars, stage labels
    /// and planePV. It shows one of the start/upgrade, training, buy or finish panels according to
    /// gameMode and the plane's saved state. It ends with UpdateTime, so countdowns and finish
    /// prices appear at once.
    /// </summary>
    public virtual void InitPlane(int pID)
    {
        Vector3 tempV;
        int SPECS = 0;

        planeID = pID;
        if (player != null) Destroy(player.gameObject);
        // The copy is flagged as AI and menu-only and has its gear down. It is shifted by
        // GroundOffset in y and z and pitched by GroundOffset.x so it sits on the ground.
        player = (Airplane)Instantiate(airplanes[pID], initTrans.position, initTrans.rotation);
        player.isAI = true;
        player.SetGearDown();

        tempV = player.GroundOffset;
        tempV.x = 0;
        player.transform.position+=tempV;
        Vector3 planeAngles = player.transform.eulerAngles;
        planeAngles.x += player.GroundOffset.x;
        player.transform.eulerAngles = planeAngles;
        player.isMenu = true;
        textModel.text = menuText.tarrModels[pID];
        // Each slot's value is the base spec plus stage times plus. With values 0.5, 0.6, 0.4 and
        // 0.5 the sum is 2.0, so planePV becomes 50.
        planePV[pID] = 0;
        for (int i=0; i<4; i++)
        {
            float delta = GameData.gameSave.planeSave[pID].upgradeStage[i]*GameData.planeData[pID].plus[i];
            float value = GameData.planeData[pID].spec[i] + delta;
            Vector3 specScale = uiSpec[i].localScale;
            specScale.x = value;
            uiSpec[i].localScale = specScale;
            planePV[pID] += uiSpec[i].localScale.x;
            Vector3 deltaScale = uiDelta[i].localScale;
            deltaScale.x = 0;
            uiDelta[i].localScale = deltaScale;
            // Stages are shown out of 5, the cap ButtonSpecs also uses, and SPECS totals them out
            // of 20.
            textSpecStages[i].text = GameData.gameSave.planeSave[pID].upgradeStage[i].ToString()+
                "<size=30>/ 5</size>";
            SPECS += GameData.gameSave.planeSave[pID].upgradeStage[i];
        }
        planePV[pID]*=25;

        // In training (gameMode 0) the bars show base specs without upgrades, although planePV
        // above already includes them, and the training panel replaces the others.
        if (gameMode == 0)
        {
            for (int j=0; j<4; j++)
            {
                float value = GameData.planeData[pID].spec[j];
                Vector3 specScale = uiSpec[j].localScale;
                specScale.x = value;
                uiSpec[j].localScale = specScale;
                Vector3 deltaScale = uiDelta[j].localScale;
                deltaScale.x = 0;
                uiDelta[j].localScale = deltaScale;
            }
            panelStart.gameObject.SetActive(false);
            panelUpgrade.gameObject.SetActive(false);
            panelTraining.gameObject.SetActive(true);
            panelBuy.gameObject.SetActive(false);
            panelFinish.gameObject.SetActive(false);
        }
        else if (GameData.gameSave.planeSave[pID].state == 1)
        {
            if (menuID == 4)
            {
                panelStart.gameObject.SetActive(false);
                panelUpgrade.gameObject.SetActive(true);
                // Planes 10 to 12 get the disabled upgrade control. Index 1 belongs to the
                // main-menu hangar layout (menuID 4) and index 0 to the mission and survival
                // layouts.
                if (pID>=10 && pID<13)
                {
                    upgradeEnabled[1].gameObject.SetActive(false);
                    upgradeDisabled[1].gameObject.SetActive(true);
                }
                else
                {
                    upgradeEnabled[1].gameObject.SetActive(true);
                    upgradeDisabled[1].gameObject.SetActive(false);
                }
            }
            else
            {
                panelStart.gameObject.SetActive(true);
                panelUpgrade.gameObject.SetActive(false);
                if (pID>=10 && pID<13)
                {
                    upgradeEnabled[0].gameObject.SetActive(false);
                    upgradeDisabled[0].gameObject.SetActive(true);
                }
                else
                {
                    upgradeEnabled[0].gameObject.SetActive(true);
                    upgradeDisabled[0].gameObject.SetActive(false);
                }
            }
            panelTraining.gameObject.SetActive(false);
            panelBuy.gameObject.SetActive(false);
            panelFinish.gameObject.SetActive(false);

            textUFinished[0].text = SPECS.ToString()+"/20";
            textUFinished[1].text = textUFinished[0].text;
        }
        else if (GameData.gameSave.planeSave[pID].state == 0)
        {
            panelStart.gameObject.SetActive(false);
            panelUpgrade.gameObject.SetActive(false);
            panelTraining.gameObject.SetActive(false);
            textBPrice[0].text = GameData.planeData[pID].priceFund.ToString("#,##0");
            textBPrice[1].text = GameData.planeData[pID].priceFund.ToString("#,##0");
            panelBuy.gameObject.SetActive(true);
            panelFinish.gameObject.SetActive(false);
        }
        else if (GameData.gameSave.planeSave[pID].state == 2)
        {
            panelStart.gameObject.SetActive(false);
            panelUpgrade.gameObject.SetActive(false);
            panelTraining.gameObject.SetActive(false);
            panelBuy.gameObject.SetActive(false);
            panelFinish.gameObject.SetActive(true);
        }
        // In campaigns the info panel shows the mission's fuel cost and PV requirement, in red
        // when planePV is short. The 0.001 margin keeps float rounding from flagging an equal
        // value.
        if (gameMode < 10)
        {
            panelInfo.gameObject.SetActive(true);
            textMissionCost.text = menuText.tarrDynamic[14]+
                "<b>"+ GameData.campaignData[gameMode].missionData[missionID[gameMode]].fuel.ToString()+ "</b>";

            if (planePV[pID]+0.001f < GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV)
            {
                textPV.text = "<color=red>"+planePV[pID].ToString("#,##0.0")+"</color>";
                textMissionPV.text = menuText.tarrDynamic[15]+
                    "<color=red><b>"+ GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV.ToString("#,##0.0")+ "</b></color>";
            }
            else
            {
                textPV.text = planePV[pID].ToString("#,##0.0");
                textMissionPV.text = menuText.tarrDynamic[15]+
                    "<b>"+ GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV.ToString("#,##0.0")+ "</b>";
            }
        }
        else
        {
            textPV.text = planePV[pID].ToString("#,##0.0");
            panelInfo.gameObject.SetActive(false);
        }
        UpdateTime();
    }

    /// <summary>
    /// All one-shot clips share menu_sound, so a new call cuts off the previous clip. Clip 0 goes
    /// with ordinary clicks, 1 with refusals, 2 with the completion stamp, and 3 with rewards and
    /// rising fuel.
    /// </summary>
    public virtual void PlaySound(int c)
    {
        menu_sound.clip = sound_clips[c];
        menu_sound.Play();
    }

    /// <summary>
    /// Opens the campaign list (menuID 1) and recomputes completion the same way Start does, so it
    /// includes missions passed since entry. The tutorial hints are removed once any campaign
    /// mission has been started.
    /// </summary>
    public virtual void ButtonCampaigns()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        canvasMain.gameObject.SetActive(false);
        canvasCampaign.gameObject.SetActive(true);
        textTitle.text = menuText.tarrDynamic[0];
        menuID = 1;

        PlaySound(0);
        for (int i=0; i<GameData.gameSave.campaignSave.Length; i++)
        {
            campaignPercent[i] = 0;
            for (int j=0; j<GameData.gameSave.campaignSave[i].missionState.Length; j++)
            {
                if (GameData.gameSave.campaignSave[i].missionState[j] == 1)
                    campaignPercent[i] += 1;
            }
            campaignPercent[i] = campaignPercent[i] * 100 / GameData.gameSave.campaignSave[i].missionState.Length;
            textPercent[i].text = campaignPercent[i] + menuText.tarrDynamic[12];
        }

        if (GameData.gameSave.missionStarts != 0)
        {
            uiTutorial[0].gameObject.SetActive(false);
            uiTutorial[1].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the scene list for survival mode 10 (menuID 2) or 20 (menuID 3). The six scene dots
    /// are destroyed and recreated so repeat visits do not stack them. Scene pictures show
    /// picsLocked until sceneUnlock is 1.
    /// </summary>
    public virtual void ButtonSurvival(int mode)
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        canvasMain.gameObject.SetActive(false);
        canvasScene.gameObject.SetActive(true);
        PlaySound(0);

        if (mode == 10)
        {
            textTitle.text = menuText.tarrDynamic[1];
            gameMode = 10;
            menuID = 2;
        }
        else if (mode == 20)
        {
            textTitle.text = menuText.tarrDynamic[2];
            gameMode = 20;
            menuID = 3;
        }

        dragSnap = mapID*0.2f;
        scrollScene.horizontalNormalizedPosition = dragSnap+0.2f;

        int i;
        for (i=0; i<dotsScene.Length; i++)
            if (dotsScene[i] != null) Destroy(dotsScene[i].gameObject);
        dotsScene = new UI.Image[6];
        for (i=0; i<6; i++)
        {
            dotsScene[i] = Instantiate(sceneDot) as UI.Image;
            dotsScene[i].transform.SetParent(canvasScene,false);
            Vector3 dotPos = dotsScene[i].transform.localPosition;
            // Dots sit 40 units apart, centred on 0: i = 0 is at 20*(0-5) = -100 and i = 5 at
            // +100.
            dotPos.x = 20*(i*2-6+1);
            dotsScene[i].transform.localPosition = dotPos;
            if (GameData.gameSave.sceneUnlock[i] == 1) imageScene[i].sprite = picsScene[i];
            else imageScene[i].sprite = picsLocked;
        }

        UpdateMap();
        // Restores the saved sky choice on its toggle.
        toggleSky[skyID].isOn = true;
    }

    /// <summary>
    /// The main-menu hangar uses gameMode 30 and passes 6, which ButtonScene skips when storing
    /// mapID, so the chosen survival map is kept. ButtonScene then turns menuID 0 into 4.
    /// </summary>
    public virtual void ButtonHanger()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        gameMode = 30;
        canvasMain.gameObject.SetActive(false);
        PlaySound(0);
        ButtonScene(6);
    }

    public virtual void ButtonSettings()
    {
        for (int j = 0; j < canvasMain.childCount; j++) {
            string name = canvasMain.GetChild(j).name;
            Debug.Log(name+"---"+j);
            Debug.Log(canvasMain.FindChild(name).GetType());
        }
        Debug.Log("--------------------------------"+canvasMain.GetChild(3).childCount);
        for (int i = 0; i < canvasMain.GetChild(3).childCount; i++) {
            Debug.Log(canvasMain.GetChild(3).GetChild(i).name+"---"+i);
            Debug.Log(canvasMain.GetChild(3).GetChild(i).GetType());
        }

        // Opens settings (menuID 5) on the first tab; the loops above only write the main canvas's
        // children to the log.
        canvasMain.gameObject.SetActive(false);
        canvasSetting.gameObject.SetActive(true);
        textTitle.text = menuText.tarrDynamic[4];
        textCloud.text = string.Empty;
        menuID = 5;

        PlaySound(0);
        toggleSettings[0].isOn = true;
    }

    /// <summary>
    /// Writes a log line and leaves menuID, the canvases and isEndCredit unchanged.
    /// </summary>
    public virtual void ButtonCredit() { Debug.Log("+++ 点击制作人员----"); }

    /// <summary>
    /// The stats screen (menuID 7) shows a banner through jsInterface when one is bound; Back, the
    /// store and the fuel dialog hide it again.
    /// </summary>
    public virtual void ButtonStats()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        canvasMain.gameObject.SetActive(false);
        canvasStats.gameObject.SetActive(true);
        textTitle.text = menuText.tarrDynamic[5];
        menuID = 7;
        PlaySound(0);

        if (jsInterface) jsInterface.jsShowBanner();

        // Play time is whole seconds, so TimeSpan prints 3725 as 01:02:05 and adds a day part from
        // 86400 up.
        System.TimeSpan timeSpan = new System.TimeSpan(0,0,(int)GameData.gameSave.totalPlayTime);

        textStats.text = GameData.gameSave.totalPercent.ToString("#,##0.0")+"%\n";
        textStats.text += timeSpan.ToString()+"\n";
        textStats.text += GameData.gameSave.totalDistance.ToString("#,##0.0")+" km\n";

        textStats.text += GameData.gameSave.missionCompletes.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.missionFails.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.missionStarts.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.planeKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.shipKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.carKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.buildingKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.totalDeath.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.maxSurvivalKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.maxSurvivalWaves.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.totalSurvivalKills.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.totalSurvivalWaves.ToString("#,##0")+"\n";

        textStats.text += "$"+GameData.gameSave.totalFundsEarned.ToString("#,##0")+"\n";
        textStats.text += "$"+GameData.gameSave.totalFundsSpent.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.totalGoldEarned.ToString("#,##0")+"\n";
        textStats.text += GameData.gameSave.totalGoldSpent.ToString("#,##0")+"\n";
    }

    /// <summary>
    /// Shows the platform achievements when signed in. Otherwise it starts sign-in and ignores the
    /// result, so the player taps again after signing in.
    /// </summary>
    public virtual void ButtonAchievement()
    {
        PlaySound(0);
        if (Social.localUser.authenticated) Social.ShowAchievementsUI();
        else Social.localUser.Authenticate((bool success) => {});
    }

    /// <summary>
    /// Same sign-in rule as ButtonAchievement, for the leaderboard UI.
    /// </summary>
    public virtual void ButtonLeaderboard()
    {
        PlaySound(0);
        if (Social.localUser.authenticated) Social.ShowLeaderboardUI();
        else Social.localUser.Authenticate((bool success) => {});
    }

    public virtual void ButtonFacebook() { Debug.Log("+++CLICK TURN TO FACEBOOK"); }

    /// <summary>
    /// Opens the mission list for campaign mID (menuID 10) and rebuilds one page dot per mission.
    /// With no pending reward, the selection moves to the last mission in state 0. If missionPassed
    /// is set, the reward panels are pushed off screen and rewardState 1 starts the sequence that
    /// UpdateReward runs.
    /// </summary>
    public virtual void ButtonCampaign(int mID)
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        PlaySound(0);
        menuID = 10;
        gameMode = mID;

        canvasCampaign.gameObject.SetActive(false);
        canvasMission.gameObject.SetActive(true);
        uiTutorial[2].gameObject.SetActive(false);
        uiTutorial[3].gameObject.SetActive(false);
        // Hints 2 and 3 appear in campaign 0 until a first mission has been started.
        if (mID == 0)
        {
            textTitle.text = menuText.tarrDynamic[7];
            if (GameData.gameSave.missionStarts == 0)
            {
                uiTutorial[2].gameObject.SetActive(true);
                uiTutorial[3].gameObject.SetActive(true);
            }
        }
        else if (mID == 1) textTitle.text = menuText.tarrDynamic[8];
        else if (mID == 2) textTitle.text = menuText.tarrDynamic[9];
        // Index 3 is the mission screen's own label; it uses the percent last computed in Start or
        // ButtonCampaigns.
        textPercent[3].text = campaignPercent[mID] + menuText.tarrDynamic[12];

        int i;
        for (i=0; i<dotsMission.Length; i++)
            if (dotsMission[i] != null) Destroy(dotsMission[i].gameObject);
        dotsMission = new UI.Image[GameData.campaignData[gameMode].missionData.Length];
        for (i=0; i<GameData.campaignData[gameMode].missionData.Length; i++)
        {
            dotsMission[i] = Instantiate(hangerDot) as UI.Image;
            dotsMission[i].transform.SetParent(canvasMission,false);
            Vector3 dotPos = dotsMission[i].transform.localPosition;
            dotPos.x = 20*(i*2-GameData.campaignData[gameMode].missionData.Length+1);
            dotsMission[i].transform.localPosition = dotPos;
            // The loop keeps the highest index with state 0 (unlocked, not passed). If there is
            // none, missionID keeps its previous value.
            if (missionPassed == 0 && GameData.gameSave.campaignSave[gameMode].missionState[i] == 0) missionID[gameMode] = i;
        }

        UpdateMission();
        menuMission.InitMission();

        if (missionPassed != 0)
        {
            // Panels 0 and 1 move 60 up and 60 down and panels 2 and 3 hide until state 3 slides
            // them back.
            Vector2 hidePos = rewardHide[0].anchoredPosition;
            hidePos.y = 60;
            rewardHide[0].anchoredPosition = hidePos;
            hidePos = rewardHide[1].anchoredPosition;
            hidePos.y = -60;
            rewardHide[1].anchoredPosition = hidePos;
            rewardHide[2].gameObject.SetActive(false);
            rewardHide[3].gameObject.SetActive(false);
            imageCompleted.gameObject.SetActive(false);
            rewardCount = 0;
            rewardState = 1;
        }
    }

    /// <summary>
    /// Post-mission sequence on the mission list, timed in fixed steps by rewardCount. State 1
    /// waits 45 steps, stamps the completion and counts passed missions. State 2 waits 30 and picks
    /// one event: a gold reward (4), a scene unlock (5), a rating prompt on the fifth pass (6), or
    /// none. States 4, 5 and 6 wait for their dialog to close, and 4 may still lead to 5. State -1
    /// moves to the next mission, and state 3 slides the panels back and returns to 0.
    /// </summary>
    public virtual void UpdateReward()
    {
        int tempGold = 0;
        int tempPercent = 0;
        if (rewardState == 1)
        {
            if (rewardCount > 45)
            {
                imageCompleted.gameObject.SetActive(true);
                PlaySound(2);
                rewardCount = 0;
                rewardState = 2;
                missionsPassed = 0;
                for (int i=0; i<GameData.gameSave.campaignSave[gameMode].missionState.Length; i++)
                {
                    if (GameData.gameSave.campaignSave[gameMode].missionState[i] == 1)
                        missionsPassed += 1;
                }
            }
            return;
        }
        else if (rewardState == 2)
        {
            if (rewardCount <= 30) return;
            int tempState = 0;
            int a;
            // Rewards are keyed by campaign and by missionsPassed-1; the third passed mission
            // looks up missionID 2.
            for (a=0; a<GameData.goldReward.Length; a++)
                if (GameData.goldReward[a].gameMode == gameMode &&
                    GameData.goldReward[a].missionID == missionsPassed-1)
                {
                    tempPercent = GameData.goldReward[a].percent;
                    tempGold = GameData.goldReward[a].gold;
                    imageRewardCampaign.sprite = picsCampaign[gameMode];
                    tempState = 4;
                    break;
                }
            // Scene unlocks are checked here only when no gold reward matched; state 4 checks them
            // later. After the break, a is the unlocked scene, which selects its picture below.
            for (a=0; tempState == 0 && a<GameData.sceneUnlock.Length; a++)
                if (GameData.sceneUnlock[a].gameMode == gameMode &&
                    GameData.sceneUnlock[a].missionID == missionsPassed-1)
                {
                    GameData.gameSave.sceneUnlock[a] = 1;
                    tempState = 5;
                    break;
                }

            if (tempState == 4)
            {
                // The gold is credited and saved at once, and missionPassed is cleared so
                // re-entering the menu does not replay the sequence.
                GameData.gameSave.diamonds += tempGold;
                GameData.gameSave.totalGoldEarned += tempGold;
                dialogTitle.text = menuText.tarrDynamic[23];
                textRewardPercent.text = tempPercent.ToString()+menuText.tarrDynamic[24];
                textRewardGold.text = tempGold.ToString();
                dialogDesc.text = string.Empty;
                dialog.gameObject.SetActive(true);
                PlaySound(3);
                DialogButton(9);

                rewardCount = 0;
                rewardState = 4;
                missionPassed = 0;
                PlayerPrefs.SetInt("MissionPassed",0);

                GameData.SaveGame();
            }
            else if (tempState == 5)
            {
                dialogTitle.text = menuText.tarrDynamic[25];
                imageSceneUnlocked.sprite = picsScene[a];
                dialogDesc.text = string.Empty;
                dialog.gameObject.SetActive(true);
                PlaySound(3);
                DialogButton(8);

                rewardCount = 0;
                rewardState = 5;
            }
            else
            {
                // With no reward or unlock, the fifth pass in any of the three campaigns shows the
                // rating dialog.
                if ((gameMode == 0 && missionsPassed == 5) ||
                    (gameMode == 1 && missionsPassed == 5) ||
                    (gameMode == 2 && missionsPassed == 5))
                {
                    dialogTitle.text = menuText.tarrDynamic[26];
                    dialogDesc.text = menuText.tarrDynamic[27];
                    dialog.gameObject.SetActive(true);
                    PlaySound(0);
                    DialogButton(7);

                    rewardCount = 0;
                    rewardState = 6;
                }
                else
                {
                    // Otherwise the selection advances to the next mission right away and the
                    // panels slide back.
                    ButtonMissionR();
                    rewardCount = 0;
                    rewardState = 3;
                }
            }
            return;
        }
        else if (rewardState == 3)
        {
            // After 15 steps the panels ease toward y 0 at five times the gap per second. At step
            // 46 they snap into place, reappear and the sequence ends.
            if (rewardCount > 15)
            {
                Vector2 hidePos = rewardHide[0].anchoredPosition;
                hidePos.y += Time.deltaTime*(0 - rewardHide[0].anchoredPosition.y)*5.0f;
                rewardHide[0].anchoredPosition = hidePos;
                hidePos = rewardHide[1].anchoredPosition;
                hidePos.y += Time.deltaTime*(0 - rewardHide[1].anchoredPosition.y)*5.0f;
                rewardHide[1].anchoredPosition = hidePos;
            }

            if (rewardCount <= 45) return;

            Vector2 restPos = rewardHide[0].anchoredPosition;
            restPos.y = 0;
            rewardHide[0].anchoredPosition = restPos;
            restPos = rewardHide[1].anchoredPosition;
            restPos.y = 0;
            rewardHide[1].anchoredPosition = restPos;
            rewardHide[2].gameObject.SetActive(true);
            rewardHide[3].gameObject.SetActive(true);
            rewardCount = 0;
            rewardState = 0;
            missionPassed = 0;
            PlayerPrefs.SetInt("MissionPassed",0);

            // A finished campaign leaves the list. Twenty passes in campaign 1 or 2 call
            // ButtonCredit with isEndCredit set, and ten passes in campaign 0 open the campaign
            // list.
            if ((gameMode == 1 && missionsPassed == 20) ||
                (gameMode == 2 && missionsPassed == 20))
            {
                HideAllMenu();
                ButtonCredit();
                isEndCredit = true;
            }
            else if (gameMode == 0 && missionsPassed == 10)
            {
                HideAllMenu();
                ButtonCampaigns();
            }
        }
        else if (rewardState == 4)
        {
            if (rewardCount <= 30) return;
            int tempState = 0;
            int a;
            // If the rewarded mission also unlocks a scene, its dialog follows; otherwise the
            // sequence goes to -1.
            for (a=0; a<GameData.sceneUnlock.Length; a++)
                if (GameData.sceneUnlock[a].gameMode == gameMode &&
                    GameData.sceneUnlock[a].missionID == missionsPassed-1)
                {
                    GameData.gameSave.sceneUnlock[a] = 1;
                    tempState = 5;
                    break;
                }

            if (tempState == 5)
            {
                dialogTitle.text = menuText.tarrDynamic[25];
                imageSceneUnlocked.sprite = picsScene[a];
                dialogDesc.text = string.Empty;
                dialog.gameObject.SetActive(true);
                PlaySound(3);
                DialogButton(8);

                rewardCount = 0;
                rewardState = 5;
            }
            else
            {
                rewardCount = 0;
                rewardState = -1;
            }
        }
        else if (rewardState == 5)
        {
            // States 5 and 6 have no further action and rejoin -1, which advances the mission 30
            // steps later and then runs state 3.
            if (rewardCount <= 30) return;
            rewardCount = 0;
            rewardState = -1;
        }
        else if (rewardState == 6)
        {
            if (rewardCount <= 30) return;
            rewardCount = 0;
            rewardState = -1;
        }
        else if (rewardState == -1)
        {
            // Because FixedUpdate counts in this state, it resumes 30 steps later without waiting
            // for input.
            if (rewardCount <= 30) return;
            ButtonMissionR();
            rewardCount = 0;
            rewardState = 3;
        }
    }

    /// <summary>
    /// Moves the selection within 0 to mission count - 1. At either end the index stays and only
    /// the display refreshes.
    /// </summary>
    public virtual void ButtonMissionL()
    {
        PlaySound(0);
        if (missionID[gameMode] > 0) missionID[gameMode] -= 1;
        UpdateMission();
    }

    public virtual void ButtonMissionR()
    {
        PlaySound(0);
        if (missionID[gameMode] < GameData.campaignData[gameMode].missionData.Length-1)
            missionID[gameMode] += 1;
        UpdateMission();
    }

    /// <summary>
    /// Redraws the mission dots: sprite 0 for locked (-1), 2 for passed (1), 1 otherwise. It
    /// enlarges the selected dot and shows the unlock price when the selection's state is negative.
    /// dotsMission must come from ButtonCampaign for the same gameMode.
    /// </summary>
    public virtual void UpdateMission()
    {
        for (int i=0; i<GameData.campaignData[gameMode].missionData.Length; i++)
        {
            dotsMission[i].transform.localScale = 1.0f*Vector3.one;
            if (GameData.gameSave.campaignSave[gameMode].missionState[i] == -1) dotsMission[i].sprite = dotSprite[0];
            else if (GameData.gameSave.campaignSave[gameMode].missionState[i] == 1) dotsMission[i].sprite = dotSprite[2];
            else dotsMission[i].sprite = dotSprite[1];
        }
        dotsMission[missionID[gameMode]].transform.localScale = 1.5f*Vector3.one;

        if (GameData.gameSave.campaignSave[gameMode].missionState[missionID[gameMode]] >= 0)
        {
            menuLocked.gameObject.SetActive(false);
            menuUnlocked.gameObject.SetActive(true);
        }
        else
        {
            textUnlockGold.text = GameData.campaignData[gameMode].missionData[missionID[gameMode]].unlockGold.ToString();
            menuLocked.gameObject.SetActive(true);
            menuUnlocked.gameObject.SetActive(false);
        }
        menuMission.InitMission();
    }

    /// <summary>
    /// menuID 11 is set before ButtonScene, so ButtonScene keeps 11 and uses the mission's plane
    /// list.
    /// </summary>
    public virtual void ButtonMission()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        PlaySound(0);
        menuID = 11;
        canvasMission.gameObject.SetActive(false);

        ButtonScene(missionID[gameMode]);
    }

    /// <summary>
    /// Spends unlockGold diamonds to move the mission from locked to state 0 (playable, not
    /// passed). Without enough diamonds it opens the diamonds dialog (DialogButton 2).
    /// </summary>
    public virtual void ButtonUnlockMission()
    {
        if (GameData.gameSave.diamonds >= GameData.campaignData[gameMode].missionData[missionID[gameMode]].unlockGold)
        {
            PlaySound(0);
            GameData.gameSave.diamonds -= GameData.campaignData[gameMode].missionData[missionID[gameMode]].unlockGold;
            GameData.gameSave.totalGoldSpent += GameData.campaignData[gameMode].missionData[missionID[gameMode]].unlockGold;
            GameData.gameSave.campaignSave[gameMode].missionState[missionID[gameMode]] = 0;
            UpdateMission();
            menuMission.InitMission();
            GameData.SaveGame();
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[28];
            dialogDesc.text = "You can get 5 pieces of gold by watching advertisements";
            dialog.gameObject.SetActive(true);
            DialogButton(2);
        }
    }

    /// <summary>
    /// Shared entry into a hangar from the mission list, the survival lists and the main menu. It
    /// stores the choice (a mission in campaigns, a map in survival) and maps menuID to its hangar
    /// code: 2→21, 3→31, 0→4, while 11 stays. It then picks the plane list and starting plane,
    /// builds the page dots and resets the camera.
    /// </summary>
    public virtual void ButtonScene(int sID)
    {
        PlaySound(0);
        // Maps run 0..5, so the 6 sent by ButtonHanger is not stored.
        if (gameMode < 10) missionID[gameMode] = sID;
        else if (sID != 6) mapID = sID;

        int i;
        for (i=0; i<4; i++)
        {
            Vector3 deltaScale = uiDelta[i].localScale;
            deltaScale.x = 0;
            uiDelta[i].localScale = deltaScale;
        }
        menuPlane.gameObject.SetActive(true);

        Debug.Log("机库显示------");
        // indexIcon defaults to 1 the first time and forms the icon name used here and on returns
        // to hangar 4.
        if(!PlayerPrefs.HasKey("indexIcon"))PlayerPrefs.SetInt("indexIcon",1);
        Adunion4Unity.Instance.ShowVideoIcon("icon"+PlayerPrefs.GetInt("indexIcon"),"14",95,20,289,199,false);
        Vector3 specPos = panelSpec.localPosition;
        specPos.y = -215;
        panelSpec.localPosition = specPos;
        menuUpgrade.gameObject.SetActive(false);
        canvasScene.gameObject.SetActive(false);
        canvasHanger.gameObject.SetActive(true);
        textTitle.text = menuText.tarrDynamic[3];
        if (menuID == 2) menuID = 21;
        else if (menuID == 3) menuID = 31;
        else if (menuID == 0) menuID = 4;

        for (i=0; i<dots.Length; i++)
            if (dots[i] != null) Destroy(dots[i].gameObject);

        if (menuID == 21) hangerPlanes = new int[]{0,2,4,6,8,1,3,5,7,9}; // Single Survival
        else if (menuID == 31 || menuID == 4) hangerPlanes = new int[]{0,2,4,6,8,10,12,1,3,5,7,9,11}; // Hardcore Survival/Hanger
        else hangerPlanes = GameData.campaignData[gameMode].missionData[missionID[gameMode]].hangerPlanes;

        // The main hangar opens on the plane already loaded. A campaign 1 or 2 mission opens on
        // the last owned (state 1) plane in its list, or on the first if none is owned. Other
        // cases open at index 0.
        if (menuID == 4) {
            for (int j=0; j<hangerPlanes.Length; j++) {
                if (planeID == hangerPlanes[j]) {
                    hanger_i = j;
                    break;
                }
            }
        } else if (menuID == 11 && gameMode > 0) {
            hanger_i = 0;
            for (int j=0; j<hangerPlanes.Length; j++) {
                if (GameData.gameSave.planeSave[hangerPlanes[j]].state == 1)
                    hanger_i = j;
            }
        } else hanger_i = 0;

        InitPlane(hangerPlanes[hanger_i]);

        // A one-plane list gets no dots or arrows, which is also why UpdateHanger requires at
        // least two entries.
        if (hangerPlanes.Length > 1)
        {
            dots = new UI.Image[hangerPlanes.Length];
            for (i=0; i<hangerPlanes.Length; i++)
            {
                dots[i] = Instantiate(hangerDot) as UI.Image;
                dots[i].transform.SetParent(menuPlane,false);
                Vector3 dotPos = dots[i].transform.localPosition;
                // With 13 planes, i = 0 sits at 20*(0-12) = -240 and i = 12 at +240.
                dotPos.x = 20*(i*2-hangerPlanes.Length+1);
                dots[i].transform.localPosition = dotPos;
            }
            UpdateHanger();

            buttonLeft.gameObject.SetActive(true);
            buttonRight.gameObject.SetActive(true);
        }
        else
        {
            buttonLeft.gameObject.SetActive(false);
            buttonRight.gameObject.SetActive(false);
        }
        // Same camera reset as Start, but with pitch 5°, pivot height 2 and no idle spin.
        Vector3 orbitAngles = Orbit.eulerAngles;
        orbitAngles.x = 5;
        Orbit.eulerAngles = orbitAngles;
        orbitAngles = Orbit.eulerAngles;
        orbitAngles.y = 150;
        Orbit.eulerAngles = orbitAngles;
        Vector3 camLocal = camPos.localPosition;
        camLocal.z = -30;
        camPos.localPosition = camLocal;
        Vector3 orbitPos = Orbit.position;
        orbitPos.y = 2;
        Orbit.position = orbitPos;
        dir = 0;
    }

    /// <summary>
    /// Only records the choice; ButtonStart writes skyID to PlayerPrefs and Mission.dat.
    /// </summary>
    public virtual void ToggleSky(int sID)
    {
        PlaySound(0);
        skyID = sID;
    }

    /// <summary>
    /// Dot sprites follow plane state: 2 for owned (1), 1 for building (2), 0 otherwise. The
    /// current plane's dot is enlarged.
    /// </summary>
    public virtual void UpdateHanger()
    {

        if (hangerPlanes.Length >= 2)
        {
            for (int i=0; i<hangerPlanes.Length; i++)
            {
                dots[i].transform.localScale = 1.0f*Vector3.one;
                if (GameData.gameSave.planeSave[hangerPlanes[i]].state == 1)
                    dots[i].sprite = dotSprite[2];
                else if (GameData.gameSave.planeSave[hangerPlanes[i]].state == 2)
                    dots[i].sprite = dotSprite[1];
                else dots[i].sprite = dotSprite[0];
            }
            dots[hanger_i].transform.localScale = 1.5f*Vector3.one;
        }
    }

    /// <summary>
    /// Browses without wrapping; InitPlane rebuilds the model and panels for the new plane.
    /// </summary>
    public virtual void ButtonLeft()
    {
        PlaySound(0);
        if (hanger_i > 0)
        {
            hanger_i --;
            InitPlane(hangerPlanes[hanger_i]);
            UpdateHanger();
        }
    }

    public virtual void ButtonRight()
    {
        PlaySound(0);
        if (hanger_i < hangerPlanes.Length-1)
        {
            hanger_i ++;
            InitPlane(hangerPlanes[hanger_i]);
            UpdateHanger();
        }
    }

    /// <summary>
    /// Launches the selected mission or survival run. Campaigns above 0 refuse when planePV is
    /// below the mission's PV; campaign 0 skips that check. With enough fuel, the choices go to
    /// PlayerPrefs and Mission.dat, the save is written and fadeDir 1 runs the splash and the scene
    /// load.
    /// </summary>
    public virtual void ButtonStart()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        if (gameMode>0 && gameMode<10)
        {
            PlaySound(1);
            if (planePV[planeID]+0.001f < GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV)
            {
                dialogTitle.text = menuText.tarrDynamic[30];
                dialogDesc.text = menuText.tarrDynamic[31];
                dialog.gameObject.SetActive(true);
                DialogButton(6);
                return;
            }
        }

        int fuelCost;
        // A campaign mission costs its own fuel value and mode 20 costs 0. Modes 10 and 30 both
        // reach the last branch and cost 3.
        if (gameMode < 10) fuelCost = GameData.campaignData[gameMode].missionData[missionID[gameMode]].fuel;
        else if (gameMode == 20) fuelCost = 0; // survival
        else fuelCost = 3; // hanger

        if (GameData.gameSave.fuel >= fuelCost)
        {
            PlaySound(0);
            // The displayed fuel then counts down one per frame in UpdateNumbers.
            GameData.gameSave.fuel -= fuelCost;

            // GameSettings
            PlayerPrefs.SetInt("GameMode",gameMode);
            PlayerPrefs.SetInt("MapID",mapID);
            PlayerPrefs.SetInt("MissionID0",missionID[0]);
            PlayerPrefs.SetInt("MissionID1",missionID[1]);
            PlayerPrefs.SetInt("MissionID2",missionID[2]);
            PlayerPrefs.SetInt("SkyID",skyID);
            PlayerPrefs.SetInt("PlaneID",planeID);

            if (gameMode < 10)
            {
                // SecWeapon and the start counter apply only to campaign missions.
                PlayerPrefs.SetInt("SecWeapon",GameData.campaignData[gameMode].missionData[missionID[gameMode]].sec_weapon);
                GameData.gameSave.missionStarts += 1;
            }

            // playerSpec holds the upgraded values, base spec plus stage times plus, matching the
            // bars.
            for (int i=0; i<4; i++)
            {
                float delta = GameData.gameSave.planeSave[planeID].upgradeStage[i]*GameData.planeData[planeID].plus[i];
                playerSpec[i] = GameData.planeData[planeID].spec[i] + delta;
            }
            PlayerPrefs.SetFloat("playerSpec0",playerSpec[0]);
            PlayerPrefs.SetFloat("playerSpec1",playerSpec[1]);
            PlayerPrefs.SetFloat("playerSpec2",playerSpec[2]);
            PlayerPrefs.SetFloat("playerSpec3",playerSpec[3]);

            // Replay 0 marks a fresh start; LoadMission writes 1 instead.
            PlayerPrefs.SetInt("Replay",0);
            SaveMission();
            GameData.SaveGame();
            fadeDir = 1;
            fadeCount = 0;
            fadeImage.gameObject.SetActive(true);
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[32];
            dialogDesc.text = menuText.tarrDynamic[33]+ fuelCost.ToString("#,##0") +menuText.tarrDynamic[34];
            dialog.gameObject.SetActive(true);
            DialogButton(4);
        }
    }

    /// <summary>
    /// Writes a fixed binary layout: four Int32 (gameMode, mapID, skyID, planeID), three Int32
    /// mission IDs, then four Single specs, 44 bytes in all. LoadMission reads the same order, so
    /// the two must change together. FileMode.Create replaces any earlier file.
    /// </summary>
    public virtual void SaveMission()
    {
        using (var file = new System.IO.FileStream(Application.persistentDataPath + "/Mission.dat",
                                            System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            var writer = new System.IO.BinaryWriter(file);
            writer.Write(gameMode);
            writer.Write(mapID);
            writer.Write(skyID);
            writer.Write(planeID);
            for (int i=0; i<3; i++) writer.Write(missionID[i]);
            for (int j=0; j<4; j++) writer.Write(playerSpec[j]);

            writer.Close();
        }
    }

    /// <summary>
    /// Reads Mission.dat into the fields, copies it to the same PlayerPrefs keys that ButtonStart
    /// sets, marks Replay 1 and starts the load fade without charging fuel. FileMode.Open needs the
    /// file to exist or the FileStream constructor throws, and a short file makes the reader throw
    /// EndOfStreamException.
    /// </summary>
    public virtual void LoadMission()
    {
        using (var file = new System.IO.FileStream(Application.persistentDataPath + "/Mission.dat",
                                                System.IO.FileMode.Open, System.IO.FileAccess.Read))
        {
            var reader = new System.IO.BinaryReader(file);
            gameMode = reader.ReadInt32();
            mapID = reader.ReadInt32();
            skyID = reader.ReadInt32();
            planeID = reader.ReadInt32();
            for (int i=0; i<3; i++) missionID[i] = reader.ReadInt32();
            for (int j=0; j<4; j++) playerSpec[j] = reader.ReadSingle();

            reader.Close();
        }

        PlayerPrefs.SetInt("GameMode",gameMode);
        PlayerPrefs.SetInt("MapID",mapID);
        PlayerPrefs.SetInt("MissionID0",missionID[0]);
        PlayerPrefs.SetInt("MissionID1",missionID[1]);
        PlayerPrefs.SetInt("MissionID2",missionID[2]);
        PlayerPrefs.SetInt("SkyID",skyID);
        PlayerPrefs.SetInt("PlaneID",planeID);
        PlayerPrefs.SetFloat("playerSpec0",playerSpec[0]);
        PlayerPrefs.SetFloat("playerSpec1",playerSpec[1]);
        PlayerPrefs.SetFloat("playerSpec2",playerSpec[2]);
        PlayerPrefs.SetFloat("playerSpec3",playerSpec[3]);

        PlayerPrefs.SetInt("Replay",1);
        fadeDir = 1;
        fadeCount = 0;
        fadeImage.gameObject.SetActive(true);
    }

    /// <summary>
    /// Switches a hangar to its upgrade view: 11, 21, 31 and 4 become 12, 22, 32 and 42, which
    /// ButtonSpecs checks before drawing preview bars. The spec panel moves from y -215 up to 200.
    /// </summary>
    public virtual void ButtonUpgrade()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        PlaySound(0);
        textTitle.text = menuText.tarrDynamic[10];
        if (menuID == 11) menuID = 12;
        else if (menuID == 21) menuID = 22;
        else if (menuID == 31) menuID = 32;
        else if (menuID == 4) menuID = 42;

        ButtonSpecs();
        menuPlane.gameObject.SetActive(false);
        menuUpgrade.gameObject.SetActive(true);
        Vector3 specPos = panelSpec.localPosition;
        specPos.y = 200;
        panelSpec.localPosition = specPos;
    }

    /// <summary>
    /// With enough funds this opens the buy confirmation (DialogButton 1), and the funds are taken
    /// in ButtonDialBuy. Otherwise it opens the funds dialog (DialogButton 3).
    /// </summary>
    public virtual void ButtonBuyPlane()
    {
        Debug.Log("HERE？？？？");
        if (GameData.gameSave.funds >= GameData.planeData[planeID].priceFund)
        {
            PlaySound(0);
            dialogTitle.text = menuText.tarrDynamic[35];
            dialogDesc.text = menuText.tarrDynamic[36];
            dialog.gameObject.SetActive(true);
            DialogButton(1);
        }
        else
        {
            PlaySound(1);
            dialogDesc.text = "You can get 5000 military expenses by watching ADS";
            dialogTitle.text = menuText.tarrDynamic[37];
            dialog.gameObject.SetActive(true);
            DialogButton(3);
        }
    }

    /// <summary>
    /// Pays finishBD diamonds, the price UpdateTime last computed, to complete the current plane's
    /// build at once. The panels then match those of a timed completion.
    /// </summary>
    public virtual void ButtonBuyFin()
    {
        if (GameData.gameSave.diamonds >= finishBD)
        {
            PlaySound(0);
            GameData.gameSave.diamonds -= finishBD;
            GameData.gameSave.totalGoldSpent += finishBD;
            GameData.gameSave.planeSave[planeID].state = 1;
            GameData.gameSave.planeSave[planeID].finishTime = 0;
            if (menuID == 4)
            {
                panelStart.gameObject.SetActive(false);
                panelUpgrade.gameObject.SetActive(true);
                if (planeID>=10 && planeID<13)
                {
                    upgradeEnabled[1].gameObject.SetActive(false);
                    upgradeDisabled[1].gameObject.SetActive(true);
                }
                else
                {
                    upgradeEnabled[1].gameObject.SetActive(true);
                    upgradeDisabled[1].gameObject.SetActive(false);
                }
            }
            else
            {
                panelStart.gameObject.SetActive(true);
                if (planeID>=10 && planeID<13)
                {
                    upgradeEnabled[0].gameObject.SetActive(false);
                    upgradeDisabled[0].gameObject.SetActive(true);
                }
                else
                {
                    upgradeEnabled[0].gameObject.SetActive(true);
                    upgradeDisabled[0].gameObject.SetActive(false);
                }
                panelUpgrade.gameObject.SetActive(false);
            }
            panelTraining.gameObject.SetActive(false);
            panelBuy.gameObject.SetActive(false);
            panelFinish.gameObject.SetActive(false);
            UpdateHanger();
            ButtonSpecs();

            GameData.SaveGame();
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[28];
            dialogDesc.text = "You can get 5 pieces of gold by watching advertisements";
            dialog.gameObject.SetActive(true);
            DialogButton(2);
            //金币不够
        }
    }

    /// <summary>
    /// Carries out the plane purchase. It restores the video icon for the main menu (0) or hangar
    /// (4), takes priceFund from funds, and starts a build with state 2 until now plus the plane's
    /// time in ticks. It relies on ButtonBuyPlane having compared funds with the price before the
    /// dialog opened.
    /// </summary>
    public virtual void ButtonDialBuy()
    {
        PlaySound(0);
        dialog.gameObject.SetActive(false);
        if(menuID==0)
        {
            Adunion4Unity.Instance.ShowVideoIcon("DIAMOND","14",40,1,176,53,false);
        }else if(menuID==4)
        {
            Adunion4Unity.Instance.ShowVideoIcon("icon"+PlayerPrefs.GetInt("indexIcon"),"14",95,20,289,199,false);
        }

        GameData.gameSave.funds -= GameData.planeData[planeID].priceFund;
        GameData.gameSave.totalFundsSpent += GameData.planeData[planeID].priceFund;
        GameData.gameSave.planeSave[planeID].state = 2;
        GameData.gameSave.planeSave[planeID].finishTime =
            System.DateTime.UtcNow.Ticks + GameData.planeData[planeID].time;

        // UpdateTime, called just below, replaces this label with its prefixed countdown and sets
        // finishBD.
        System.TimeSpan timeSpan = new System.TimeSpan(GameData.planeData[planeID].time);
        textFinishTime.text = timeSpan.Hours.ToString("D2")+":"+timeSpan.Minutes.ToString("D2")+":"+
            timeSpan.Seconds.ToString("D2");
        panelFinish.gameObject.SetActive(true);
        panelStart.gameObject.SetActive(false);
        panelBuy.gameObject.SetActive(false);

        UpdateTime();
        UpdateHanger();
        GameData.SaveGame();
    }

    /// <summary>
    /// Recomputes the current plane's bars, PV and upgrade controls from the save. Each slot below
    /// stage 5 gets a buy button for the next stage, or a finish button while an upgrade runs. On
    /// upgrade views (12, 22, 32, 42) uiDelta previews the value after one more stage. Slots at
    /// stage 5 show no button.
    /// </summary>
    public virtual void ButtonSpecs()
    {
        int SPECS = 0;
        planePV[planeID] = 0;
        for (int i=0; i<4; i++)
        {
            int stage = GameData.gameSave.planeSave[planeID].upgradeStage[i];
            float delta = stage*GameData.planeData[planeID].plus[i];
            float value = GameData.planeData[planeID].spec[i] + delta;

            Vector3 specScale = uiSpec[i].localScale;
            specScale.x = value;
            uiSpec[i].localScale = specScale;
            planePV[planeID] += GameData.planeData[planeID].spec[i]+delta;

            Vector3 deltaScale = uiDelta[i].localScale;
            deltaScale.x = 0;
            uiDelta[i].localScale = deltaScale;
            textSpecStages[i].text = GameData.gameSave.planeSave[planeID].upgradeStage[i].ToString()+
                "<size=30>/ 5</size>";
            SPECS += GameData.gameSave.planeSave[planeID].upgradeStage[i];
            if (stage+1 <= 5)
            {
                if (GameData.gameSave.planeSave[planeID].upgradeState[i] == 0)
                {
                    textUTime[i].text = menuText.tarrDynamic[17];
                    delta = (stage+1)*GameData.planeData[planeID].plus[i];
                    if (menuID == 12 || menuID == 22 || menuID == 32 || menuID == 42)
                    {
                        value = GameData.planeData[planeID].spec[i]+delta;
                        deltaScale = uiDelta[i].localScale;
                        deltaScale.x = value;
                        uiDelta[i].localScale = deltaScale;
                    }
                    // upgradeData is indexed by the current stage, so it needs entries for stages
                    // 0 to 4. A funds price of 0 switches that stage to the diamond button.
                    if (GameData.planeData[planeID].upgradeData[stage].priceFund != 0)
                    {
                        textUPrice[i].text = GameData.planeData[planeID].upgradeData[stage].priceFund.ToString("#,##0");
                        buttonUpgradeBuy[i].gameObject.SetActive(true);
                        buttonUpgradeBuyGold[i].gameObject.SetActive(false);
                        buttonUpgradeFin[i].gameObject.SetActive(false);
                    }
                    else
                    {
                        textUPriceGold[i].text = GameData.planeData[planeID].upgradeData[stage].priceDiamond.ToString("#,##0");
                        buttonUpgradeBuy[i].gameObject.SetActive(false);
                        buttonUpgradeBuyGold[i].gameObject.SetActive(true);
                        buttonUpgradeFin[i].gameObject.SetActive(false);
                    }
                }
                else if (GameData.gameSave.planeSave[planeID].upgradeState[i] == 2)
                {
                    delta = (stage+1)*GameData.planeData[planeID].plus[i];
                    if (menuID == 12 || menuID == 22 || menuID == 32 || menuID == 42)
                    {
                        value = GameData.planeData[planeID].spec[i]+delta;
                        deltaScale = uiDelta[i].localScale;
                        deltaScale.x = value;
                        uiDelta[i].localScale = deltaScale;
                    }
                    buttonUpgradeBuy[i].gameObject.SetActive(false);
                    buttonUpgradeBuyGold[i].gameObject.SetActive(false);
                    buttonUpgradeFin[i].gameObject.SetActive(true);
                }
            }
            else
            {
                textUTime[i].text = string.Empty;
                buttonUpgradeBuy[i].gameObject.SetActive(false);
                buttonUpgradeBuyGold[i].gameObject.SetActive(false);
                buttonUpgradeFin[i].gameObject.SetActive(false);
            }
        }

        // Scaled the same way as InitPlane, so both give the same PV for a plane.
        planePV[planeID]*=25;
        if (gameMode < 10) {
            if (planePV[planeID]+0.001f < GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV)
            {
                textPV.text = "<color=red>"+planePV[planeID].ToString("#,##0.0")+"</color>";
                textMissionPV.text = menuText.tarrDynamic[15]+
                    "<color=red><b>"+ GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV.ToString("#,##0.0")+ "</b></color>";
            }
            else
            {
                textPV.text = planePV[planeID].ToString("#,##0.0");
                textMissionPV.text = menuText.tarrDynamic[15]+
                    "<b>"+ GameData.campaignData[gameMode].missionData[missionID[gameMode]].PV.ToString("#,##0.0")+ "</b>";
            }
        } else {
            textPV.text = planePV[planeID].ToString("#,##0.0");
        }
        UpdateTime();

        textUFinished[0].text = SPECS.ToString()+"/20";
        textUFinished[1].text = textUFinished[0].text;
    }
    /// <summary>
    /// A funds purchase starts a timed upgrade, state 2 until now plus the stage's time. The stage
    /// rises when UpdateTime sees it expire or when ButtonUpgradeFin pays to end it.
    /// </summary>
    public virtual void ButtonBuyUpgrade(int sID)
    {
        int stage = GameData.gameSave.planeSave[planeID].upgradeStage[sID];
        if (GameData.gameSave.funds >= GameData.planeData[planeID].upgradeData[stage].priceFund)
        {
            PlaySound(0);
            GameData.gameSave.funds -= GameData.planeData[planeID].upgradeData[stage].priceFund;
            GameData.gameSave.totalFundsSpent += GameData.planeData[planeID].upgradeData[stage].priceFund;
            GameData.gameSave.planeSave[planeID].upgradeState[sID] = 2;
            GameData.gameSave.planeSave[planeID].upgradeTime[sID] =
                System.DateTime.UtcNow.Ticks + GameData.planeData[planeID].upgradeData[stage].time;

            ButtonSpecs();
            GameData.SaveGame();
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[37];
            dialogDesc.text = "You can get 5000 military expenses by watching ADS";
            dialog.gameObject.SetActive(true);
            DialogButton(3);// 经费不足
        }
    }
    /// <summary>
    /// The diamond path raises the stage at once with no timer.
    /// </summary>
    public virtual void ButtonBuyUpgradeGold(int sID)
    {
        int stage = GameData.gameSave.planeSave[planeID].upgradeStage[sID];
        if (GameData.gameSave.diamonds >= GameData.planeData[planeID].upgradeData[stage].priceDiamond)
        {
            PlaySound(0);
            GameData.gameSave.diamonds -= GameData.planeData[planeID].upgradeData[stage].priceDiamond;
            GameData.gameSave.totalGoldSpent += GameData.planeData[planeID].upgradeData[stage].priceDiamond;
            GameData.gameSave.planeSave[planeID].upgradeStage[sID] += 1;

            ButtonSpecs();
            GameData.SaveGame();
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[28];
            dialogDesc.text = "You can get 5 pieces of gold by watching advertisements";
            dialog.gameObject.SetActive(true);
            DialogButton(2);// 金币不足
        }
    }
    /// <summary>
    /// Pays finishUD[sID], refreshed on each UpdateTime pass, to complete a running upgrade now.
    /// </summary>
    public virtual void ButtonUpgradeFin(int sID)
    {
        if (GameData.gameSave.diamonds >= finishUD[sID])
        {
            PlaySound(0);
            GameData.gameSave.diamonds -= finishUD[sID];
            GameData.gameSave.totalGoldSpent += finishUD[sID];
            GameData.gameSave.planeSave[planeID].upgradeState[sID] = 0;
            GameData.gameSave.planeSave[planeID].upgradeStage[sID] += 1;
            GameData.gameSave.planeSave[planeID].upgradeTime[sID] = 0;

            ButtonSpecs();
            GameData.SaveGame();
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[28];
            dialogDesc.text = "You can get 5 pieces of gold by watching advertisements";
            dialog.gameObject.SetActive(true);
            DialogButton(2);// 金币不足
        }
    }

    /// <summary>
    /// Opens the store on tab 0 (diamonds), 1 (funds) or 2 (packs). menuBackID records the screen
    /// it came from unless the store is already open (-1), so Back still returns to the original
    /// screen.
    /// </summary>
    public virtual void ButtonStore(int tab)
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        PlaySound(0);
        // textPrice needs at least as many entries as price, which is 15.
        for (int i=0; i<price.Length; i++)
        {
            textPrice[i].text = price[i];
            Debug.Log("+++ "+textPrice[i].text);
        }

        HideAllMenu();
        if (menuID == 7 && jsInterface) jsInterface.jsHideBanner();
        if (menuID != -1) menuBackID = menuID;
        menuID = -1;

        textTitle.text = menuText.tarrDynamic[11];
        canvasStore.gameObject.SetActive(true);
        scrollFund.horizontalNormalizedPosition = -2.0f;
        scrollDiamond.horizontalNormalizedPosition = -2.0f;
        if (tab == 0)
        {
            toggleDiamond.isOn = true;
            toggleFund.isOn = false;
            togglePack.isOn = false;
            // The handlers are also called directly, because setting isOn to its current value
            // does not fire the toggle event.
            ToggleDiamond(true);
            ToggleFund(false);
            TogglePack(false);
        }
        else if (tab == 1)
        {
            toggleDiamond.isOn = false;
            toggleFund.isOn = true;
            togglePack.isOn = false;
            ToggleDiamond(false);
            ToggleFund(true);
            TogglePack(false);
        }
        else if (tab == 2)
        {
            toggleDiamond.isOn = false;
            toggleFund.isOn = false;
            togglePack.isOn = true;
            ToggleDiamond(false);
            ToggleFund(false);
            TogglePack(true);
        }
    }
    //BUY
    public virtual void ButtonBuyProduct(int product_i) {
        // Starts a payment for product_i and registers a callback. On success the callback grants
        // the product through buyProduceSuccess and then calls SetAdFree. The lambda captures
        // product_i, and its string argument is ignored.
        Adunion4Unity.Instance.HiddenVideoIcon();
        Debug.Log("buyProduct-----"+product_i);
        PlaySound(0);
        Adunion4Unity.Instance.Pay(product_i);
        AdPayCallback.Instance.SetCallback((string a) => {

            buyProduceSuccess(product_i);
            Adunion4Unity.Instance.SetAdFree();
        });
    }
    /// <summary>
    /// Shows the purchase dialog for kind 1 (diamonds), 2 (funds) or 3 (both) by filling in the GG
    /// and CC placeholders. Kind 0, from an unknown product, shows nothing. The extra CC replace
    /// covers kind 3, whose text holds both tokens.
    /// </summary>
    public virtual void ProductSuccess(int kind, long amountG, long amountC)
    {
        if (kind>=1&&kind<=3)
        {
            PlaySound(0);
            dialogTitle.text = menuText.tarrDynamic[41];
            if (kind == 1) dialogDesc.text = menuText.tarrDynamic[43].Replace("GG",amountG.ToString("#,##0"));
            else if (kind == 2) dialogDesc.text = menuText.tarrDynamic[44].Replace("CC",amountC.ToString("#,##0"));
            else if (kind == 3) dialogDesc.text = menuText.tarrDynamic[45].Replace("GG",amountG.ToString("#,##0"));

            dialogDesc.text = dialogDesc.text.Replace("CC",amountC.ToString("#,##0"));
            dialog.gameObject.SetActive(true);
            DialogButton(6);
        }

    }

    /// <summary>
    /// DialogButton(4) decides between the refill and full-tank layouts from the current fuel.
    /// </summary>
    public virtual void ButtonFuel()
    {
        PlaySound(0);
        dialogTitle.text = menuText.tarrDynamic[32];
        dialogDesc.text = string.Empty;
        dialog.gameObject.SetActive(true);
        DialogButton(4);
    }

    /// <summary>
    /// 5 diamonds fill fuel to maxFuel at once, and the open fuel dialog switches to its full
    /// state.
    /// </summary>
    public virtual void ButtonRefill()
    {
        if (GameData.gameSave.diamonds >= 5)
        {
            PlaySound(0);
            GameData.gameSave.diamonds -= 5;
            GameData.gameSave.totalGoldSpent += 5;
            GameData.gameSave.fuel = GameData.maxFuel;
            GameData.SaveGame();
            dialogDesc.text = menuText.tarrDynamic[19];
            textTime.gameObject.SetActive(false);
            buttonDialFuelFull.gameObject.SetActive(true);
            buttonDialFuel.gameObject.SetActive(false);
        }
        else
        {
            PlaySound(1);
            dialogTitle.text = menuText.tarrDynamic[28];
            dialogDesc.text = "You can get 5 pieces of gold by watching advertisements";
            dialog.gameObject.SetActive(true);
            DialogButton(2);
        }
    }

    /// <summary>
    /// Hides all ten dialog buttons, then shows the one for dial: 1 buy plane, 2 diamonds, 3 funds,
    /// 4 fuel, 5 quit, 6 OK, 7 rate, 8 scene unlocked, 9 gold reward. Any other value leaves the
    /// dialog without a button.
    /// </summary>
    public virtual void DialogButton(int dial)
    {
        //这里：隐藏ADS弹出钻石按钮
        Adunion4Unity.Instance.HiddenVideoIcon();
        buttonDialBuy.gameObject.SetActive(false);
        buttonDialDiam.gameObject.SetActive(false);
        buttonDialFund.gameObject.SetActive(false);
        buttonDialFuel.gameObject.SetActive(false);
        buttonDialFuelFull.gameObject.SetActive(false);
        buttonDialQuit.gameObject.SetActive(false);
        buttonDialOK.gameObject.SetActive(false);
        buttonDialRate.gameObject.SetActive(false);
        buttonDialUnlock.gameObject.SetActive(false);
        buttonDialReward.gameObject.SetActive(false);
        if (dial == 1)
            buttonDialBuy.gameObject.SetActive(true);
        else if (dial == 2)
            buttonDialDiam.gameObject.SetActive(true);
        else if (dial == 3) {
            buttonDialFund.gameObject.SetActive(true);
            Adunion4Unity.Instance.LogComponetsName(buttonDialFund.gameObject);
        }else if (dial == 4)
        {
            // The stats banner is hidden while the fuel dialog is open; Cancel or Back on stats
            // shows it again.
            if (menuID == 7 && jsInterface) jsInterface.jsHideBanner();
            if (GameData.gameSave.fuel == GameData.maxFuel)
            {
                dialogDesc.text = menuText.tarrDynamic[19];
                textTime.gameObject.SetActive(false);
                buttonDialFuelFull.gameObject.SetActive(true);
            }
            else
            {
                textTime.gameObject.SetActive(true);
                buttonDialFuel.gameObject.SetActive(true);
            }
        }
        else if (dial == 5)
            buttonDialQuit.gameObject.SetActive(true);
        else if (dial == 6)
            buttonDialOK.gameObject.SetActive(true);
        else if (dial == 7)
            buttonDialRate.gameObject.SetActive(true);
        else if (dial == 8)
            buttonDialUnlock.gameObject.SetActive(true);
        else if (dial == 9)
            buttonDialReward.gameObject.SetActive(true);
    }

    /// <summary>
    /// Opens the link and closes the dialog. On a reward dialog (rewardState 4 to 6), rewardCount
    /// 31 clears the 30-step wait on the next Update.
    /// </summary>
    public virtual void ButtonRate()
    {
        PlaySound(0);
        Application.OpenURL("market://details?id=com.EvvoLor.WOS");
        dialog.gameObject.SetActive(false);
        if (menuID == 10 && rewardState > 3) rewardCount = 31;
    }

    /// <summary>
    /// The game is saved before quitting. Application.Quit does nothing in the editor.
    /// </summary>
    public virtual void ButtonYes()
    {
        PlaySound(0);
        GameData.SaveGame();
        Application.Quit();
    }

    /// <summary>
    /// Closes the dialog and puts back what it covered: the video icon on the main menu or hangar
    /// 4, the waiting reward state on the mission list, or the stats banner.
    /// </summary>
    public virtual void ButtonCancel()
    {
        PlaySound(0);
        if(menuID==0)
        {
            Adunion4Unity.Instance.ShowVideoIcon("DIAMOND","14",40,1,176,53,false);//钻石按钮┶点击自动弹出视频

        }else if(menuID==4) Adunion4Unity.Instance.ShowVideoIcon("icon"+PlayerPrefs.GetInt("indexIcon"),"14",95,20,289,199,false);
        dialog.gameObject.SetActive(false);
        if (menuID == 10 && rewardState > 3)
        {
            rewardCount = 31;
        }
        else if (menuID == 7 && jsInterface) jsInterface.jsShowBanner();
    }

    /// <summary>
    /// Back navigation. An open dialog is just closed, as in ButtonCancel. Otherwise every canvas
    /// hides: the main menu asks to quit, and other screens map menuID to a parent code in
    /// menuBackID. The final chain reopens that parent and sets menuID to it, and from the store
    /// (-1) the menuBackID saved by ButtonStore is used.
    /// </summary>
    public virtual void ButtonBack()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        PlaySound(0);
        if (dialog.gameObject.activeSelf)
        {
            if(menuID==0){
                Adunion4Unity.Instance.ShowVideoIcon("DIAMOND","14",40,1,176,53,false);//钻石按钮┶点击自动弹出视频

            }else if(menuID==4) Adunion4Unity.Instance.ShowVideoIcon("icon"+PlayerPrefs.GetInt("indexIcon"),"14",95,20,289,199,false);
            dialog.gameObject.SetActive(false);
            if (menuID == 10 && rewardState > 3)
            {
                rewardCount = 31;
            }
            else if (menuID == 7 && jsInterface) jsInterface.jsShowBanner();
            return;
        }

        HideAllMenu();

        // HideAllMenu above also closed the dialog, so the quit dialog is opened after it.
        if (menuID==0)
        {
            dialogTitle.text = menuText.tarrDynamic[48];
            dialogDesc.text = menuText.tarrDynamic[49];
            dialog.gameObject.SetActive(true);
            DialogButton(5);
            //退出游戏？
        }
        else if (menuID != -1)
        {
            if (menuID == 1) menuBackID = 0;
            else if (menuID == 2) menuBackID = 0;
            else if (menuID == 3) menuBackID = 0;
            else if (menuID == 4) menuBackID = 0;
            else if (menuID == 5)
            {
                // Settings are saved only here, when leaving the settings screen; the toggle
                // handlers only change the fields.
                PlayerPrefs.SetInt("ControlMode",controlMode);
                PlayerPrefs.SetInt("InvertY",invertY);
                PlayerPrefs.SetFloat("volume_music",volume_music);
                PlayerPrefs.SetInt("IGM",IGM);
                PlayerPrefs.SetInt("RPM",RPM);
                menuBackID = 0;
            }
            else if (menuID == 6)
            {
                // Credits return to the campaign list after an end-of-campaign roll and to
                // settings otherwise.
                if (isEndCredit)
                {
                    menuBackID = 1;
                    isEndCredit = false;
                }
                else
                    menuBackID = 5;
            }
            else if (menuID == 7)
            {
                menuBackID = 0;
                if (jsInterface) jsInterface.jsHideBanner();
            }
            else if (menuID == 10)
                menuBackID = 1;
            else if (menuID == 11)
                menuBackID = 10;
            else if (menuID == 21)
                menuBackID = 2;
            else if (menuID == 31)
                menuBackID = 3;
            else if (menuID == 12)
                menuBackID = 11;
            else if (menuID == 22)
                menuBackID = 21;
            else if (menuID == 32)
                menuBackID = 31;
            else if (menuID == 42)
                menuBackID = 4;
        }

        // Each return to the main menu restores the video icon and requests a full-screen ad.
        if (menuBackID == 0)
        {
            textTitle.text = string.Empty;
            canvasMain.gameObject.SetActive(true);
            Adunion4Unity.Instance.ShowVideoIcon("DIAMOND","14",40,1,176,53,false);//钻石按钮┶点击自动弹出视频
            Adunion4Unity.Instance.ShowFullScreenAd("10");
            // Resets the orbit camera to the main-menu pose with the idle spin on and clears
            // leftover drag rotation.
            if (menuID != 6)
            {
                Vector3 orbitAngles = Orbit.eulerAngles;
                orbitAngles.x = 2;
                Orbit.eulerAngles = orbitAngles;
                orbitAngles = Orbit.eulerAngles;
                orbitAngles.y = 150;
                Orbit.eulerAngles = orbitAngles;
                Vector3 camLocal = camPos.localPosition;
                camLocal.z = -30;
                camPos.localPosition = camLocal;
                dir = 1;
                orbitXY = new Vector2(0, 0);
            }
        }
        else if (menuBackID == 1)
        {
            canvasCampaign.gameObject.SetActive(true);
            textTitle.text = menuText.tarrDynamic[0];
        }
        else if (menuBackID == 2)
        {
            // Scene lists reopen at the current map with the same 0.2-offset glide as Start.
            canvasScene.gameObject.SetActive(true);
            dragSnap = mapID*0.2f;
            scrollScene.horizontalNormalizedPosition = dragSnap+0.2f;
            textTitle.text = menuText.tarrDynamic[1];
        }
        else if (menuBackID == 3)
        {
            canvasScene.gameObject.SetActive(true);
            dragSnap = mapID*0.2f;
            scrollScene.horizontalNormalizedPosition = dragSnap+0.2f;
            textTitle.text = menuText.tarrDynamic[2];
        }
        else if (menuBackID == 5)
        {
            textTitle.text = menuText.tarrDynamic[4];
            canvasSetting.gameObject.SetActive(true);
        }
        else if (menuBackID == 6)
        {
            textTitle.text = menuText.tarrDynamic[6];
            canvasCredit.gameObject.SetActive(true);
        }
        else if (menuBackID == 7)
        {
            textTitle.text = menuText.tarrDynamic[5];
            canvasStats.gameObject.SetActive(true);
            if (jsInterface) jsInterface.jsShowBanner();
        }
        else if (menuBackID == 10)
        {
            // The mission list title follows the current campaign.
            if (gameMode == 0) textTitle.text = menuText.tarrDynamic[7];
            else if (gameMode == 1) textTitle.text = menuText.tarrDynamic[8];
            else if (gameMode == 2) textTitle.text = menuText.tarrDynamic[9];
            canvasMission.gameObject.SetActive(true);
        }
        else if (menuBackID == 11)
        {
            // Going from an upgrade view back to its hangar clears the preview bars and returns
            // the spec panel to -215.
            textTitle.text = menuText.tarrDynamic[3];
            for (int i=0; i<4; i++)
            {
                Vector3 deltaScale = uiDelta[i].localScale;
                deltaScale.x = 0;
                uiDelta[i].localScale = deltaScale;
            }
            menuPlane.gameObject.SetActive(true);
            menuUpgrade.gameObject.SetActive(false);
            canvasHanger.gameObject.SetActive(true);
            Vector3 specPos = panelSpec.localPosition;
            specPos.y = -215;
            panelSpec.localPosition = specPos;
        }
        else if (menuBackID == 21)
        {
            textTitle.text = menuText.tarrDynamic[3];
            for (int i=0; i<4; i++)
            {
                Vector3 deltaScale = uiDelta[i].localScale;
                deltaScale.x = 0;
                uiDelta[i].localScale = deltaScale;
            }
            menuPlane.gameObject.SetActive(true);
            menuUpgrade.gameObject.SetActive(false);
            canvasHanger.gameObject.SetActive(true);
            Vector3 specPos = panelSpec.localPosition;
            specPos.y = -215;
            panelSpec.localPosition = specPos;
        }
        else if (menuBackID == 31)
        {
            textTitle.text = menuText.tarrDynamic[3];
            for (int i=0; i<4; i++)
            {
                Vector3 deltaScale = uiDelta[i].localScale;
                deltaScale.x = 0;
                uiDelta[i].localScale = deltaScale;
            }
            menuPlane.gameObject.SetActive(true);
            menuUpgrade.gameObject.SetActive(false);
            canvasHanger.gameObject.SetActive(true);
            Vector3 specPos = panelSpec.localPosition;
            specPos.y = -215;
            panelSpec.localPosition = specPos;
        }
        else if (menuBackID == 4)
        {
            textTitle.text = menuText.tarrDynamic[3];
            for (int i=0; i<4; i++)
            {
                Vector3 deltaScale = uiDelta[i].localScale;
                deltaScale.x = 0;
                uiDelta[i].localScale = deltaScale;
            }
            //使用同一个方法修改icon类型
            Adunion4Unity.Instance.ShowVideoIcon("icon"+PlayerPrefs.GetInt("indexIcon"),"14",95,20,289,199,false);
            menuPlane.gameObject.SetActive(true);
            menuUpgrade.gameObject.SetActive(false);
            canvasHanger.gameObject.SetActive(true);
            Vector3 specPos = panelSpec.localPosition;
            specPos.y = -215;
            panelSpec.localPosition = specPos;
        }
        else if (menuBackID == 12)
        {
            // Upgrade views are reached here through the store, so only the hangar canvas and its
            // title are restored.
            textTitle.text = menuText.tarrDynamic[10];
            canvasHanger.gameObject.SetActive(true);
        }
        else if (menuBackID == 22)
        {
            textTitle.text = menuText.tarrDynamic[10];
            canvasHanger.gameObject.SetActive(true);
        }
        else if (menuBackID == 32)
        {
            textTitle.text = menuText.tarrDynamic[10];
            canvasHanger.gameObject.SetActive(true);
        }
        else if (menuBackID == 42)
        {
            textTitle.text = menuText.tarrDynamic[10];
            canvasHanger.gameObject.SetActive(true);
        }
        menuID = menuBackID;
    }

    /// <summary>
    /// Turning the list on while it is already visible returns early, so its scroll position is
    /// kept.
    /// </summary>
    public virtual void ToggleDiamond(bool isOn)
    {
        PlaySound(0);
        if (isOn)
        {
            if (scrollDiamond.gameObject.activeSelf) return;
            scrollDiamond.gameObject.SetActive(true);
            scrollDiamond.horizontalNormalizedPosition = -2.0f;
        }
        else
        {
            scrollDiamond.horizontalNormalizedPosition = -2.0f;
            scrollDiamond.gameObject.SetActive(false);
        }
    }

    public virtual void ToggleFund(bool isOn)
    {
        PlaySound(0);
        if (isOn)
        {
            if (scrollFund.gameObject.activeSelf) return;
            scrollFund.gameObject.SetActive(true);
            scrollFund.horizontalNormalizedPosition = -2.0f;
        }
        else
        {
            scrollFund.horizontalNormalizedPosition = -2.0f;
            scrollFund.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows or hides the pack list directly, without the scroll resets used by the other tabs.
    /// </summary>
    public virtual void TogglePack(bool isOn)
    {
        PlaySound(0);
        if (isOn)
        {
            scrollPack.gameObject.SetActive(true);
        }
        else
        {
            scrollPack.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Settings tab toggles: panel 0 controls, 1 audio, 2 cloud.
    /// </summary>
    public virtual void ToggleControl(bool isOn)
    {
        PlaySound(0);
        if (isOn) panelSettings[0].gameObject.SetActive(true);
        else panelSettings[0].gameObject.SetActive(false);
    }

    public virtual void ToggleAudio(bool isOn)
    {
        PlaySound(0);
        if (isOn) panelSettings[1].gameObject.SetActive(true);
        else panelSettings[1].gameObject.SetActive(false);
    }

    public virtual void ToggleCloud(bool isOn)
    {
        PlaySound(0);
        if (isOn) panelSettings[2].gameObject.SetActive(true);
        else panelSettings[2].gameObject.SetActive(false);
    }

    /// <summary>
    /// Only the toggle being switched on writes controlMode, so the pair acts as a radio group:
    /// tilt 0, touch 1.
    /// </summary>
    public virtual void ToggleTilt(bool isOn)
    {
        if (isOn) controlMode = 0;
    }

    public virtual void ToggleTouch(bool isOn)
    {
        if (isOn) controlMode = 1;
    }

    public virtual void ToggleInvertY(bool isOn)
    {
        if (isOn) invertY = 1;
        else invertY = 0;
    }

    /// <summary>
    /// Hides every menu canvas and the dialog, and callers then enable the one they need.
    /// menuPlane, menuUpgrade and the reward panels are left as they are.
    /// </summary>
    public virtual void HideAllMenu()
    {
        canvasMain.gameObject.SetActive(false);
        canvasScene.gameObject.SetActive(false);
        canvasHanger.gameObject.SetActive(false);
        canvasStore.gameObject.SetActive(false);
        canvasCampaign.gameObject.SetActive(false);
        canvasMission.gameObject.SetActive(false);
        canvasSetting.gameObject.SetActive(false);
        canvasCredit.gameObject.SetActive(false);
        canvasStats.gameObject.SetActive(false);
        dialog.gameObject.SetActive(false);
    }

    //ADS
    public virtual void ShowRewardedAd()
    {
        // Plays a rewarded video and registers HandleReward as its completion callback.
        Adunion4Unity.Instance.ShowVideoAd("17");
        AdVedioCallBack.Instance.SetCallback(() => {
            HandleReward();
        });
    }

    /// <summary>
    /// Adds one fuel point if below maxFuel and saves. The open dialog then shows the full-tank
    /// text and button, or the text for a single refill.
    /// </summary>
    public virtual void HandleReward()
    {

        Debug.Log("+++ 视频加油回调");

        if (GameData.gameSave.fuel < GameData.maxFuel)
        {
            GameData.gameSave.fuel += 1;
            GameData.SaveGame();
        }
        if (GameData.gameSave.fuel == GameData.maxFuel)
        {
            dialogDesc.text = menuText.tarrDynamic[20];
            textTime.gameObject.SetActive(false);
            buttonDialFuelFull.gameObject.SetActive(true);
            buttonDialFuel.gameObject.SetActive(false);
        }
        else dialogDesc.text = menuText.tarrDynamic[21];

    }

    /// <summary>
    /// Writes dialog text 22 and plays the refusal sound; DialogFill clears the text.
    /// </summary>
    public virtual void DialogNoFill()
    {
        dialogDesc.text = menuText.tarrDynamic[22];
        PlaySound(1);
    }
    public virtual void DialogFill()
    {
        dialogDesc.text = string.Empty;
    }

    public virtual void ButtonCloudSave() { }
    public virtual void ButtonCloudLoad() { }
    public virtual void ButtonCloudSaveUI() { }

    /// <summary>
    /// Applies the scrollbar value live; it is saved only when leaving settings through ButtonBack.
    /// </summary>
    public virtual void BarVolume()
    {
        volume_music = barVolume.value;
        menu_music.volume = volume_music;
    }

    /// <summary>
    /// IGM and RPM store 1 or 0, matching how Start sets their toggles.
    /// </summary>
    public virtual void ToggleIGM(bool isOn)
    {
        if (isOn) IGM = 1;
        else IGM = 0;
    }

    public virtual void ToggleRPM(bool isOn)
    {
        if (isOn) RPM = 1;
        else RPM = 0;
    }
    /// <summary>
    /// In the video callback 5000 funds are added and saved, and UpdateNumbers then counts the
    /// display up.
    /// </summary>
    public void playVedioForFunds () {
        Debug.Log("点击加ADS + 5000");
        Adunion4Unity.Instance.ShowVideoAd("15");
        AdVedioCallBack.Instance.SetCallback(() => {
            GameData.gameSave.funds += 5000;
            Adunion4Unity.Instance.ShowToast("Congratulations on your 5000 military expenses");
            GameData.SaveGame();
        });

    }
    //玩家充值成功后，则获得商品，调用渠道充值接口则动态改变资源
    public void buyProduceSuccess (int produce_i) {
        // Grants product produce_i: 0 to 5 add diamonds, 6 to 11 funds, 12 to 14 both, and each
        // amount also goes into the earned totals. kind and the amounts feed ProductSuccess. isAds
        // is cleared first and set back to true for an unknown index, which leaves kind 0, so no
        // dialog appears.
        int kind = 0;
        long amountG = 0;
        long amountC = 0;
        GameData.gameSave.isAds=false;   //玩家充值成功后进入，及充值套餐，及金币下，购买一律广告都关闭了。
        if (produce_i == 0)
        {
            kind = 1;
            amountG = 20;
            amountC = 0;
            GameData.gameSave.diamonds += 20;
            GameData.gameSave.totalGoldEarned += 20;
        }
        else if (produce_i == 1)
        {
            kind = 1;
            amountG = 50;
            amountC = 0;
            GameData.gameSave.diamonds += 50;
            GameData.gameSave.totalGoldEarned += 50;
        }
        else if (produce_i == 2)
        {
            kind = 1;
            amountG = 150;
            amountC = 0;
            GameData.gameSave.diamonds += 150;
            GameData.gameSave.totalGoldEarned += 150;
        }
        else if (produce_i == 3)
        {
            kind = 1;
            amountG = 400;
            amountC = 0;
            GameData.gameSave.diamonds += 400;
            GameData.gameSave.totalGoldEarned += 400;
        }
        else if (produce_i == 4)
        {
            kind = 1;
            amountG = 1000;
            amountC = 0;
            GameData.gameSave.diamonds += 1000;
            GameData.gameSave.totalGoldEarned += 1000;
        }
        else if (produce_i == 5)
        {
            kind = 1;
            amountG = 3000;
            amountC = 0;
            GameData.gameSave.diamonds += 3000;
            GameData.gameSave.totalGoldEarned += 3000;
        }
        else if (produce_i == 6)
        {
            kind = 2;
            amountG = 0;
            amountC = 20000;
            GameData.gameSave.funds += 20000;
            GameData.gameSave.totalFundsEarned += 20000;
        }
        else if (produce_i == 7)
        {
            kind = 2;
            amountG = 0;
            amountC = 50000;
            GameData.gameSave.funds += 50000;
            GameData.gameSave.totalFundsEarned += 50000;
        }
        else if (produce_i == 8)
        {
            kind = 2;
            amountG = 0;
            amountC = 150000;
            GameData.gameSave.funds += 150000;
            GameData.gameSave.totalFundsEarned += 150000;
        }
        else if (produce_i == 9)
        {
            kind = 2;
            amountG = 0;
            amountC = 400000;
            GameData.gameSave.funds += 400000;
            GameData.gameSave.totalFundsEarned += 400000;
        }
        else if (produce_i == 10)
        {
            kind = 2;
            amountG = 0;
            amountC = 1000000;
            GameData.gameSave.funds += 1000000;
            GameData.gameSave.totalFundsEarned += 1000000;
        }
        else if (produce_i == 11)
        {
            kind = 2;
            amountG = 0;
            amountC = 3000000;
            GameData.gameSave.funds += 3000000;
            GameData.gameSave.totalFundsEarned += 3000000;
        }
        else if (produce_i == 12)
        {
            kind = 3;
            amountG = 30;
            amountC = 30000;
            GameData.gameSave.diamonds += 30;
            GameData.gameSave.funds += 30000;
            GameData.gameSave.totalGoldEarned += 30;
            GameData.gameSave.totalFundsEarned += 30000;
        }
        else if (produce_i == 13)
        {
            kind = 3;
            amountG = 100;
            amountC = 100000;
            GameData.gameSave.diamonds += 100;
            GameData.gameSave.funds += 100000;
            GameData.gameSave.totalGoldEarned += 100;
            GameData.gameSave.totalFundsEarned += 100000;
        }
        else if (produce_i == 14)
        {
            kind = 3;
            amountG = 250;
            amountC = 250000;
            GameData.gameSave.diamonds += 250;
            GameData.gameSave.funds += 250000;
            GameData.gameSave.totalGoldEarned += 250;
            GameData.gameSave.totalFundsEarned += 250000;
        }
        else
        {
            GameData.gameSave.isAds = true;
            Debug.Log("Invalid Product.");
        }

        // The save is written before the dialog is shown.
        GameData.SaveGame();

        ProductSuccess(kind, amountG, amountC);
    }
    //游戏内点击柱状图联系玩家，获得钻石5个
    public void playVedioForDiamonds () {
        Debug.Log("点击加ADS + 5");
        // Same video flow, granting 5 diamonds in the callback and saving.
        Adunion4Unity.Instance.ShowVideoAd("15");
        AdVedioCallBack.Instance.SetCallback(() => {
            GameData.gameSave.diamonds += 5;

            Adunion4Unity.Instance.ShowToast("Congratulations on winning 5 gold");
            GameData.SaveGame();
        });

    }

}
