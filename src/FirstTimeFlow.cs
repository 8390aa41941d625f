using UnityEngine;
using System.Collections;

public class FirstTimeFlow : MonoBehaviour {

	int nPoo ;
	int totNumOfPoos ;
	bool isWaiting ;
	// Use this for initialization
	void Start () {
	nPoo = 0 ;
	totNumOfPoos = 50 ;
	}
	
	public void startPooAnimation () {
			// isWaiting is true while a drop chain runs, so a second tap starts no second chain.
			if(isWaiting) return ;
			StartCoroutine(fallAlotOfPooops());
		}
	
	/// <summary>
	/// Drops one poo every 0.3 s, calling itself until the child "Box" has fallen to y 0 or below.
	/// </summary>
	IEnumerator fallAlotOfPooops()
	{
 		isWaiting = true ;
		yield return new WaitForSeconds(0.3f);
		isWaiting = false  ;
		throwPoo() ;
		nPoo++ ;
		
		if(transform.Find("Box").position.y > (0f))
		{
			 StartCoroutine(fallAlotOfPooops()) ;

		}
		else
		{
			StartCoroutine(startGameDestroyThis()) ;
		}
	}

	IEnumerator startGameDestroyThis()
	{
	 	     isWaiting = true ;
		yield return new WaitForSeconds(2f);
		isWaiting = false  ;

		// After a 2 s pause this shows the start menu, then removes the intro object.
		adBannerController.vaghteBannereAya = true ;
		GameObject.Find("EndMenu").GetComponent<EndMenuController>().itsStartGame() ;
		Destroy(gameObject);
	}

	void throwPoo()
	{
			GameObject poo ;
		float randomXPos = Random.Range(1.7f,4.7f);
			// Copies the scene object "pooFTF", dropped from y 12 at a random x from 1.7 to 4.7.
			poo = Instantiate(GameObject.Find("pooFTF"),new Vector3(randomXPos,12f,1f),transform.rotation) as GameObject;
			poo.AddComponent<Rigidbody2D>();
		poo.GetComponent<SpriteRenderer>().enabled = true;
		poo.rigidbody2D.gravityScale = 1f;
	}

	// Update is called once per frame
	void Update () {
	}
}
