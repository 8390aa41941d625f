/*
 * Loads the saved best score from PlayerPrefs (0 when no value is stored) and resets the shared
 * static score to zero on Start.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	public static int bestScore ;
	public static int score;
	private int previousScore ;
	void Awake () {
	
	}
	void Start () {
		bestScore = PlayerPrefs.GetInt ("BestScore");
		Score.score = 0;
		
	}
	void Update () {
		previousScore = Score.score;
		
	}
}
