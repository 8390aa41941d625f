/*
 * Handles a falling object that is either recycled or destroyed by height, and that ends the round
 * when it hits the Player.
 */
using UnityEngine;

public class PooFalling : MonoBehaviour {
	private bool isWaiting;
	private bool radKarde;
	
	void Start () {
		radKarde = false;
	}
	
	void Update () {
		// A solid object that falls below 2.5 is moved to (5, 10) and reused rather than
		// destroyed; a trigger object is destroyed only once it falls below 0.5.
		if (transform.position.y < 2.5f && 
				!gameObject.collider2D.isTrigger){
			radKarde = true;
			
			Vector3 pos = transform.position;
			pos.y = 10f;
			pos.x = 5f;
			transform.position = pos;
		}else if (transform.position.y < 0.5f && 
				gameObject.collider2D.isTrigger){
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Sets MainScript.isEnd, spins the player and nearly removes its gravity, and hides the sprite
	/// on poo. The end menu is opened only while MainScript.isGame is true.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col) {
		if(col.gameObject.tag == "Player"){
				if (GameObject.Find ("AudioLosing").audio.isPlaying == false) {
					GameObject.Find ("AudioLosing").audio.Play ();
				}
				
				Debug.Log("Collision");
				MainScript.isEnd = true;
				gameObject.collider2D.isTrigger = true;
				col.gameObject.rigidbody2D.angularVelocity = 50.0f;
				col.gameObject.rigidbody2D.gravityScale = 0.005f;
				GameObject.Find ("poo").GetComponent <SpriteRenderer>().enabled = false;
				if (MainScript.isGame) {					
					GameObject.Find ("EndMenu").GetComponent<EndMenuController>().itsEndGame();
				}
				
				Destroy (gameObject);
		}
	}
}
