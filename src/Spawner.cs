/*
 * After spawnDelay seconds, and then every spawnTime seconds, creates the next enemy prefab listed
 * in MainScript.birdsOrder at this object's position, but only while MainScript.isGame is true.
 */
using UnityEngine;

public class Spawner : MonoBehaviour {
	

	public float spawnTime;
	public float spawnDelay;
	public GameObject[] enemies;
	
	private GameObject lastBird;
	private bool isFirstTime;
	
	void Start () {
		isFirstTime = true;
		InvokeRepeating("Spawn", spawnDelay, spawnTime);
	}
	
	void Spawn () {
		if (MainScript.isGame) {
			// A new bird is created only on the first spawn, when the last one is gone, or while
			// it is still right of x = 1.15. birdNumber is raised before it indexes birdsOrder,
			// and values in birdsOrder are 1-based indexes into enemies. After birdNumber passes
			// 1000 it is set back to 1, so the highest index read is 1001.
			if (isFirstTime || (lastBird == null || lastBird.transform.position.x > 1.15f)) {
				isFirstTime = false;
				MainScript.birdNumber ++;
				int i = MainScript.birdsOrder[MainScript.birdNumber] - 1;
				
			    lastBird = Instantiate (enemies[i], transform.position, transform.rotation) as GameObject;
				if (MainScript.birdNumber > 1000) {
					MainScript.birdNumber = 1;
				}
			}
		}
	}
}
