using UnityEngine;

/// <summary>
/// Sits on the loader GameObject; MenuControl keeps a reference to it.
/// </summary>
public class MyIAPManager : MonoBehaviour
{
}
