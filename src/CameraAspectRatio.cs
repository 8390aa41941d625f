/*
 * Sizes the orthographic camera from the screen aspect so the visible width always spans 6.4 world
 * units.
 */
using UnityEngine;

public class CameraAspectRatio : MonoBehaviour {
	void Start () {
		Camera camera = GetComponent<Camera>();
		float screenwidth = 640.0f;
		float screenheight = (((float)Screen.height/Screen.width) * screenwidth);
		camera.orthographicSize = screenheight / 200;
	}
}
