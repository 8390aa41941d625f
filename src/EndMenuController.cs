/*
 * Drives the start, end and settings menus: each tap is converted to a world point, checked
 * against 2D colliders, and routed by the hit object's name. Menus are shown or hidden by moving
 * them, with x 3.2 on screen and x 15.2 or 30.2 off. Game state lives in static fields of
 * MainScript and Score. Volume flags and the best score are also written to PlayerPrefs.
 * itsEndGame ends the round and brings this menu in after one second, while showGame moves the
 * start menu away and sets isGame a tenth of a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EndMenuController : MonoBehaviour
{

private bool moving ; 

GameObject go ;

private bool isWaiting ;
bool tapIsOn ;
// Use this for initialization
void Start()
{	
	tapIsOn = true;
	// The first call fires at once and flips tapIsOn from true to false, so the prompt starts
	// hidden and then toggles every second.
	InvokeRepeating("flash", 0f, 1f);
}
void OnMouseDown()
{
	print("Mouse is Down");
}

void Update()
{
	if (Input.GetMouseButtonDown(0))
	{
		Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// OverlapPoint returns a single collider, so where buttons overlap only one of them
		// responds.
		Collider2D hitcollider = Physics2D.OverlapPoint(pos);
		print("mouse pos " + pos.x + " y " + pos.y + " ");
				if (hitcollider)
				{
			
			print("Hit " + hitcollider.transform.name + " x" + hitcollider.transform.position.x + " y " +hitcollider.transform.position.y  );
			
			// Buttons are matched by GameObject name, so renaming one in the scene silently
			// disables its branch.
			if(hitcollider.transform.name == "Back1")
			{
				showFullscreenAd() ;
				// Reloading the scene rebuilds its objects, but static fields such as MainScript's
				// flags keep their values.
				Application.LoadLevel(Application.loadedLevel);
			}
			else if(hitcollider.transform.name == "BackHome")
			{
				showGame();
			}
			else if(hitcollider.transform.name == "facebook")
			{
				shareFB();
			}
			else if(hitcollider.transform.name == "BackFTF")
			{
				GameObject.Find("FirstTimeFlow").GetComponent<FirstTimeFlow>().startPooAnimation() ;
			}

			else if(hitcollider.transform.name == "VOL1-on")
			{
				// Tapping the "on" icon turns the sound off; storing 1 or 0 keeps the choice
				// across launches.
				MainScript.volume1isOn = false ;
				PlayerPrefs.SetInt("volume1isOn",0);
			}
			else if(hitcollider.transform.name == "VOL1-off")
			{
				MainScript.volume1isOn = true ;
				PlayerPrefs.SetInt("volume1isOn",1);
			}
			else if(hitcollider.transform.name == "VOL2-on")
			{
				MainScript.volume2isOn = false ;
				PlayerPrefs.SetInt("volume2isOn",0);
			}
			else if(hitcollider.transform.name == "VOL2-off")
			{
				MainScript.volume2isOn = true ;
				PlayerPrefs.SetInt("volume2isOn",1);
			}
				}
	}
}
	
void shareFB()
{
GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().hideBanner();

	print("facebook");
	FB.Feed(
			link: @"https://www.game-studio.example",
			linkName: "Zen VIII ios game",
			linkCaption: @"caption1",
			linkDescription: "Download Zen VIII now",
			picture: "");
}

IEnumerator showEndMenuAfterDelay()
{
	isWaiting = true ;
	
	yield return new WaitForSeconds(1.0f);
	isWaiting = false  ;
	transform.position = new Vector2 (3.2f, 6.4f) ;

}
void showFullscreenAd()
{
	GameObject.Find("AdObject-Main").GetComponent<adBannerController>().showIntersitial();
}

public void itsEndGame()
{
	print("End MAtch");
	MainScript.isEnd = true ;
	MainScript.isGame = false ;

	// The comparison is strict, so tying the best score skips the PlayerPrefs write.
	if(Score.score > Score.bestScore)
	{
		Score.bestScore = Score.score ;
		PlayerPrefs.SetInt("BestScore", Score.bestScore);
	}
	StartCoroutine(showEndMenuAfterDelay());

}

void showHome()
{

	transform.position = new Vector2 (15.2f, 6.4f) ;
	itsStartGame() ;
}
void showGame()
{

	
	// isGame is set 0.1 seconds later by the coroutine, while the start menu moves off screen at
	// once.
	StartCoroutine(turnTrueIsGame()) ;
	
	GameObject.Find("StartMenu").transform.position = new Vector2 (30.2f, 6.4f) ;

}
IEnumerator turnTrueIsGame()
{
		isWaiting = true ;
	
	yield return new WaitForSeconds(0.1f);

	isWaiting = false  ;
	MainScript.isGame = true ;
}
public void itsStartGame()
{
	GameObject.Find("StartMenu").transform.position = new Vector2 (3.2f, 6.4f) ;
}
	void flash()
	{
	
		tapIsOn = !tapIsOn ;
		GameObject.Find("TapToRestart").GetComponent<SpriteRenderer>().enabled = tapIsOn ;

	}
}
