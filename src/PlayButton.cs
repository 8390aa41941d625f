/*
 * On each click or tap, converts the pointer to world space, finds a 2D collider at that point,
 * and prints its name and position; OnMouseDown logs separately.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour {
	GameObject tileSelectionMarker ;
	GameObject selectorSprite ;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D hitcollider = Physics2D.OverlapPoint(pos);
			print ("mouse pos " + pos.x + " y " + pos.y + " ") ;
					if (hitcollider)
					{
				
				print("Hit " + hitcollider.transform.name + " x" + hitcollider.transform.position.x + " y " +hitcollider.transform.position.y  );
				
					}
		}
	}

	void OnMouseDown()
	{
		print("MOUSEDOWN");
	}
}
