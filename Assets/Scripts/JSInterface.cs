using UnityEngine;

/// <summary>
/// Sits on the loader GameObject beside CSInterface and MyIAPManager, and is kept across scenes.
/// MenuControl finds the first one (init == 1) and registers itself; banner and reward calls go
/// through here to the CSInterface beside it.
/// </summary>
public class JSInterface : MonoBehaviour
{
    public int init;
    public MenuControl menuControl;
    public GameControl gameControl;

    void Awake()
    {
        JSInterface[] j = (JSInterface[])FindObjectsOfType(typeof(JSInterface));
        for (int i=0; i<j.Length; i++)
            if (j[i].init == 1) return;
        init = 1;
        DontDestroyOnLoad(gameObject);
    }

    public void jsShowBanner()
    {
        (GetComponent(typeof(CSInterface)) as CSInterface).csShowBanner();
    }

    public void jsHideBanner()
    {
        (GetComponent(typeof(CSInterface)) as CSInterface).csHideBanner();
    }

    //SendMessage target of CSInterface.HandleRewarded
    public void jsHandleReward()
    {
        if (menuControl) menuControl.HandleReward();
    }
}
