using UnityEngine;

/// <summary>
/// A plane prefab as the menu shows it: the hangar offsets come from the prefab.
/// </summary>
public class Airplane : MonoBehaviour
{
    public bool isAI;
    public bool isMenu;
    public Vector3 GroundOffset;
    public Vector3 ThirdCam;
    public bool gearDown;

    public virtual void SetGearDown()
    {
        gearDown = true;
    }
}
