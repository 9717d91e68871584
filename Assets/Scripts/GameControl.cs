using UnityEngine;

/// <summary>
/// The mission scene's controller. reward holds the last mission's reward for the video bonus.
/// </summary>
public class GameControl : MonoBehaviour {
		public static int reward;
}
