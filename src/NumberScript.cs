/*
 * Sets the SpriteRenderer to the sprite at index number in Start and every frame, so another
 * script only has to change number; number must be a valid index into numberSprite.
 */
using UnityEngine;

public class NumberScript : MonoBehaviour {
	public int number;
	public Sprite[] numberSprite;
	
	void Start () {
		GetComponent<SpriteRenderer>().sprite = numberSprite[number];
	}
	void Update () {
		GetComponent<SpriteRenderer>().sprite = numberSprite[number];
	}
}
