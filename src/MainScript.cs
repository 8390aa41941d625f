using UnityEngine;

/// <summary>
/// Holds the game's shared state as statics and sets it going when the scene starts.
/// </summary>
public class MainScript : MonoBehaviour {
	public static int birdNumber;
	public static int[] birdsSpeed;
	public static int[] birdsOrder;
	public static bool volume1isOn;
	public static bool volume2isOn;
	public static bool isEnd;
	public static bool isGame;

	void Awake () {
		// Spawner raises birdNumber before reading it and wraps after 1000, so 1002 entries.
		int kinds = GameObject.Find("Spawner").GetComponent<Spawner>().enemies.Length;
		birdsOrder = new int[1002];
		birdsSpeed = new int[1002];
		for (int i = 0; i < birdsOrder.Length; i++) {
			birdsOrder[i] = Random.Range(1, kinds + 1);
			birdsSpeed[i] = Random.Range(1, 6);
		}
		// EndMenuController saves 1 for on and 0 for off; on when nothing was saved.
		volume1isOn = PlayerPrefs.GetInt("volume1isOn", 1) == 1;
		volume2isOn = PlayerPrefs.GetInt("volume2isOn", 1) == 1;
		isEnd = false;
	}
}
