using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Inspector-assigned sprite sets and a target Image. No behaviour runs here.
/// </summary>
public class MissionPics : MonoBehaviour {
	public Sprite[] picsTrain;
	public Sprite[] picsCamp01;
	public Sprite[] picsCamp02;

	public Image missionPic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
