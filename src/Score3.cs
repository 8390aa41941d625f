/*
 * Draws Score.bestScore every frame using the same three-digit layout as Score2, with N-1, N-2 and
 * N-3 children driven through NumberScript.number.
 */
using UnityEngine;

public class Score3 : MonoBehaviour {
	
	void Start () {
		makeNumber();
	}
	
	void Update () {
		makeNumber();
		
	}
	/// <summary>
	/// Only zeros in front of the number are hidden; a middle zero stays visible. For example, 305
	/// gives h = 3, n = 0, d = 5, all three digits show at 0, 0.8 and 1.6, while 7 shows only N-3
	/// at x = 0.
	/// </summary>
	private void makeNumber(){
		int m = Score.bestScore;
		int d = m % 10;
		int n = (m / 10) % 10;
		int h = (m / 100) % 10;
		transform.Find("N-3").GetComponent<NumberScript>().number = d;
		transform.Find("N-2").GetComponent<NumberScript>().number = n;
		transform.Find("N-1").GetComponent<NumberScript>().number = h;
		if (h == 0 && n == 0) {
			transform.Find("N-1").gameObject.GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("N-2").gameObject.GetComponent<SpriteRenderer>().enabled = false;
			transform.Find("N-3").transform.localPosition = new Vector2(0.0f,0.0f);		
				
		}	else if (h == 0) {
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
