/*
 * Picks which ad network's banner or interstitial to show by reading single digits from order
 * strings. Start sets the banner order, shows it in the Score2 text, and starts a one-second
 * polling coroutine that waits for the static vaghteBannereAya flag before showing the first
 * banner. tryToShowNextBanner waits three seconds, advances the 1-based position, wraps it past
 * the string length and shows again. showIntersitial walks its own order string and stops at the
 * first available network.
 */
using UnityEngine;
using System.Collections;

public class adBannerController : MonoBehaviour {
	bool isWaiting;
	int bannerOrderI;
	string randomOrder1;
	public static bool vaghteBannereAya;
	bool orderIsReverse;
	int numOfShowsFull = 0;
	// Use this for initialization
	void Start () {
		// The float range 1 to 2.99 truncates to 1 or 2 when cast to int.
		int randomOrder=(int)Random.Range(1f,2.99f);
		if(randomOrder==1){//表示順
			randomOrder1="43";
		}else if(randomOrder==2){
			randomOrder1="43";
		}
		GameObject.Find("Score2").guiText.text=randomOrder1;
		bannerOrderI=1;
		StartCoroutine(this.callWithDelay());
	}
	
	/// <summary>
	/// Until the flag is set, each pass starts a fresh copy of itself one second later.
	/// </summary>
	IEnumerator callWithDelay () {
		isWaiting = true;
		yield return new WaitForSeconds (1f);
		isWaiting = false;
		if(vaghteBannereAya){
			tryToShowBanner(bannerOrderI);
		}else{
			StartCoroutine(this.callWithDelay());
		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void tryToShowNextBanner () {
		StartCoroutine(this.showNextBannerAfterDelay());
	}
	IEnumerator showNextBannerAfterDelay () {
		isWaiting = true;
		yield return new WaitForSeconds (3f);
		isWaiting = false;
		bannerOrderI++;

		RevMobSampleAppCSharp.adOrder=randomOrder1;
		
		
		// With "43" (length 2), position 3 wraps back to 1.
		if(bannerOrderI > RevMobSampleAppCSharp.adOrder.Length){
			bannerOrderI=1;
		}
		tryToShowBanner(bannerOrderI);
	}
	
	
	//バナーの表示順を受け取って、指定番目の企業広告を表示。
	public void tryToShowBanner(int bannerI){
		string order = RevMobSampleAppCSharp.adOrder;

		order = randomOrder1;

		//adOrderIの指し示す順番の企業Noを取得。
		int comanyI = int.Parse(order.Substring(bannerI-1, 1));

		// A digit of 1 is shown as network 2 and also advances bannerOrderI, so the next call
		// skips one extra position.
		if(comanyI==1){
			bannerOrderI++;
			comanyI=2;
		}






		Debug.Log("comanyI : "+comanyI);
		// With "43", position 1 gives digit 4 (Flurry banner) and position 2 gives digit 3 (RevMob
		// banner).
		if(comanyI==1){//iPhone 固有のバナー広告(iAd)
				GameObject.Find("AdObject-Main").GetComponent<iAdBannerAd>().tryToShowiAd();
		}else if(comanyI==2){
				GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().tryToShowadMobBanner();
		}else if(comanyI==3){
				GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().tryToShowRevMobBanner();
				
		}else if(comanyI==4){
				GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().tryToShowFlurryBanner();
		}

	}


	/// <summary>
	/// numOfShowsFull counts only the calls made while canShowFullscreenAd is true.
	/// </summary>
	public void showIntersitial(){
		if(RevMobSampleAppCSharp.canShowFullscreenAd){//ショー、フルスクリーン広告する権利がったら、
			numOfShowsFull++;

			GameObject.Find("Score4").guiText.text="canShowFullscreenAd : "+"True";

			string order = RevMobSampleAppCSharp.adIntersitialOrder;

			int randomIntersitial1=(int)Random.Range(1f,2.99f);
			string firstDeterminedInteserialOrderStr="";

			if(randomIntersitial1==1){
				firstDeterminedInteserialOrderStr="23";
			}else if(randomIntersitial1==2){
				firstDeterminedInteserialOrderStr="23";
			}

			GameObject.Find("Score3").guiText.text=firstDeterminedInteserialOrderStr;
			order=firstDeterminedInteserialOrderStr;
			// For "23", Flurry is tried first, then RevMob; if neither reports availability,
			// nothing is shown.
			for(int adIntersitialOrderI=1;adIntersitialOrderI<(order.Length+1);adIntersitialOrderI++){
				
				//adOrderIの指し示す順番の企業Noを取得。
				int comanyI=int.Parse(order.Substring(adIntersitialOrderI-1, 1));
				Debug.Log("comanyII : "+comanyI);
				if(comanyI==1){
					if(CBUIManager2.chartBoostIsAvaiable){
						GameObject.Find("AdObject-Main").GetComponent<CBUIManager2>().ShowChartBoostInterstitial();

						break;
					}
				}else if(comanyI==2){
					if(RevMobSampleAppCSharp.flurryIntersitialIsAvailable){
						GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().showFlurryIntersitial();
						
						break;
					}
				}else if(comanyI==3){
					if(RevMobSampleAppCSharp.revmobIntersitialIsAvailable){
						GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().showRevmobFullScreenAdd();
						
						break;
					}
				}
				
			}
			
		}else{
			GameObject.Find("Score4").guiText.text="canShowFullscreenAd : "+"false";
		}

	}


}
