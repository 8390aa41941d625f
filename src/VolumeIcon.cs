/*
 * Every frame shows either the on or the off child for two independent volume toggles, following
 * MainScript.volume1isOn and MainScript.volume2isOn.
 */
using UnityEngine;

public class VolumeIcon : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The renderer and the collider are switched together, so in each pair only the visible
		// icon has an active collider. The children VOL1-on, VOL1-off, VOL2-on and VOL2-off must
		// exist, or these lookups fail.
		if (MainScript.volume1isOn) {
			transform.Find("VOL1-on").renderer.enabled = true;
			transform.Find("VOL1-on").collider2D.enabled = true;
			transform.Find("VOL1-off").renderer.enabled = false;
			transform.Find("VOL1-off").collider2D.enabled = false;
		}else{
			transform.Find("VOL1-on").renderer.enabled = false;
			transform.Find("VOL1-on").collider2D.enabled = false;
			transform.Find("VOL1-off").renderer.enabled = true;
			transform.Find("VOL1-off").collider2D.enabled = true;
		}
		if (MainScript.volume2isOn) {
			transform.Find("VOL2-on").renderer.enabled = true;
			transform.Find("VOL2-on").collider2D.enabled = true;
			transform.Find("VOL2-off").renderer.enabled = false;
			transform.Find("VOL2-off").collider2D.enabled = false;
		}else{
			transform.Find("VOL2-on").renderer.enabled = false;
			transform.Find("VOL2-on").collider2D.enabled = false;
			transform.Find("VOL2-off").renderer.enabled = true;
			transform.Find("VOL2-off").collider2D.enabled = true;
		}
	}
}
