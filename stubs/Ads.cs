// Stand-ins for the ad networks' plug-in scripts (Flurry, AdMob, RevMob, Chartboost), which can't be had here.
// No network serves an ad, so each request fails the way the plug-in reports a failure; show and hide calls log
// what was asked and clear that network's flag.
using System.Collections;
using UnityEngine;

public static class FlurryAdAgent {
	public static System.Action OnReceiveAd, OnPresentScreen, OnDismissScreen, OnLeaveApplication;
	public static System.Action OnReceiveAdInterstitial, OnPresentScreenInterstitial, OnDismissScreenInterstitial, OnLeaveApplicationInterstitial;
	public static System.Action OnAdShown, OnAdHidden, OnVideoAdFinished;
	public static System.Action<string> OnFailedToReceiveAd, OnFailedToReceiveAdInterstitial;

	// The first caller's object is kept across level loads; a later caller's object is destroyed.
	public static void RetainGameObject (ref bool instanceFound, GameObject gameObject, object unused) {
		if (instanceFound) {
			Object.Destroy(gameObject);
		} else {
			instanceFound = true;
			Object.DontDestroyOnLoad(gameObject);
		}
	}
}

public class FlurryAd {
	static FlurryAd instance;
	public static FlurryAd Instance () { return instance ??= new FlurryAd(); }
}

public class RevMobSampleAppCSharp : MonoBehaviour {
	public static string adOrder, adIntersitialOrder;
	public static bool canShowFullscreenAd = true;
	public static bool flurryIntersitialIsAvailable, revmobIntersitialIsAvailable;

	void Start () {
		cacheFlurryIntersitial();
	}
	public void hideBanner () {
		Debug.Log("ads: banner hidden");
	}
	public void tryToShowadMobBanner () {
		Debug.Log("ads: AdMob banner asked for, none served");
		GetComponent<adBannerController>().tryToShowNextBanner();
	}
	public void tryToShowRevMobBanner () {
		Debug.Log("ads: RevMob banner asked for, none served");
		GetComponent<adBannerController>().tryToShowNextBanner();
	}
	public void tryToShowFlurryBanner () {
		Debug.Log("ads: Flurry banner asked for");
		FlurryAdAgent.OnFailedToReceiveAd?.Invoke("no ad served");
	}
	public void cacheFlurryIntersitial () {
		Debug.Log("ads: Flurry interstitial asked for");
		StartCoroutine(failFlurryIntersitial());
	}
	// The failure comes back a few seconds later, never inside the call.
	IEnumerator failFlurryIntersitial () {
		yield return new WaitForSeconds(5f);
		FlurryAdAgent.OnFailedToReceiveAdInterstitial?.Invoke("no ad served");
	}
	public void showFlurryIntersitial () {
		Debug.Log("ads: Flurry interstitial shown");
		flurryIntersitialIsAvailable = false;
	}
	public void showRevmobFullScreenAdd () {
		Debug.Log("ads: RevMob full-screen ad shown");
		revmobIntersitialIsAvailable = false;
	}
}

public class CBUIManager2 : MonoBehaviour {
	public static bool chartBoostIsAvaiable;
	public void ShowChartBoostInterstitial () {
		Debug.Log("ads: Chartboost interstitial shown");
		chartBoostIsAvaiable = false;
	}
}
