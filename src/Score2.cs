/*
 * Draws Score.score every frame with three NumberScript children: N-1 holds hundreds, N-2 tens and
 * N-3 units.
 */
using UnityEngine;

public class Score2 : MonoBehaviour {
	
	void Start () {
		makeNumber();
	}
	
	void Update () {
		makeNumber();
		
	}
	/// <summary>
	/// Leading zero digits are hidden and the remaining digits are shifted so the number starts at
	/// x = 0, with digits 0.8 apart. For example, 47 gives h = 0, n = 4, d = 7, so N-1 is hidden,
	/// N-2 sits at 0 and N-3 at 0.8. Only the last three digits are kept: 1234 shows 234, and 1000
	/// shows a single 0.
	/// </summary>
	private void makeNumber(){
		int m = Score.score;
		int d = m % 10;
		int n = (m / 10) % 10;
		int h = (m / 100) % 10;
		transform.Find("N-3").GetComponent<NumberScript>().number = d;
		transform.Find ("N-2").GetComponent<NumberScript>().number = n;
		transform.Find("N-1").GetComponent<NumberScript>().number = h;
		if (h == 0 && n == 0) {
			transform.Find("N-1").gameObject.GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("N-2").gameObject.GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("N-3").transform.localPosition = new Vector2(0.0f,0.0f);		
				
		} else if (h == 0) {
			transform.Find("N-1").gameObject.GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("N-2").gameObject.GetComponent<SpriteRenderer>().enabled = true;
			transform.Find("N-2").transform.localPosition = new Vector2(0.0f,0.0f);	
			transform.Find("N-3").transform.localPosition = new Vector2(0.8f,0.0f);
		}
				
		else{
			transform.Find("N-1").gameObject.GetComponent<SpriteRenderer>().enabled = true;
			transform.Find("N-2").gameObject.GetComponent<SpriteRenderer>().enabled = true;
			transform.Find("N-1").transform.localPosition = new Vector2(0.0f,0.0f);	
			transform.Find("N-2").transform.localPosition = new Vector2(0.8f,0.0f);
			transform.Find("N-3").transform.localPosition = new Vector2(1.6f,0.0f);
		}
	}
		
}
