using UnityEngine;

/// <summary>
/// Applies the first volume setting by silencing or restoring the two audio sources each frame.
/// </summary>
public class muteControll : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (MainScript.volume1isOn) {
			// These levels are restored each frame the sound is on.
			transform.Find("AudioLosing").audio.volume = 0.8f;
			transform.Find("BackAudio").audio.volume = 0.7f;
			
		}else{
			transform.Find("AudioLosing").audio.volume = 0.0f;
			transform.Find("BackAudio").audio.volume = 0.0f;
		}
	}
}
