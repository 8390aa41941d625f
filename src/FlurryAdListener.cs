/*
 * Keeps a listener object alive and turns callbacks from FlurryAdAgent into game reactions. Most
 * callbacks only write a debug log, but a failed banner, a received interstitial and a failed
 * interstitial act on objects in the scene. Awake passes the static flag and this GameObject to
 * FlurryAdAgent.RetainGameObject and then calls FlurryAd.Instance(). OnEnable and OnDisable add
 * and remove the same thirteen handlers on FlurryAdAgent's static events. A failed banner asks the
 * adBannerController on AdObject-Main for the next banner. A received interstitial sets
 * RevMobSampleAppCSharp.flurryIntersitialIsAvailable, and a failed interstitial calls
 * cacheFlurryIntersitial on AdObject-Main.
 */
using UnityEngine;

public class FlurryAdListener : MonoBehaviour {
	

	
	//Enable/disable debug text
	private bool _debug = true;
	
	//To keep this GameObject alive
	private static bool _instanceFound = false;
	/// <summary>
	/// _instanceFound is static and passed by ref, so a value RetainGameObject writes to it is seen
	/// by every later instance of this class.
	/// </summary>
	private void Awake(){
		FlurryAdAgent.RetainGameObject(ref _instanceFound, gameObject, null);
		
		FlurryAd.Instance();
	}
	
	/// <summary>
	/// Every += here has a matching -= in OnDisable; a handler added here but not removed there
	/// stays attached to the static event after this component is disabled.
	/// </summary>
	private void OnEnable(){
		FlurryAdAgent.OnReceiveAd += OnReceiveAd;
		FlurryAdAgent.OnFailedToReceiveAd += OnFailedToReceiveAd;
		FlurryAdAgent.OnPresentScreen += OnPresentScreen;
		FlurryAdAgent.OnDismissScreen += OnDismissScreen;
		FlurryAdAgent.OnLeaveApplication += OnLeaveApplication;
		
		FlurryAdAgent.OnReceiveAdInterstitial += OnReceiveAdInterstitial;
		FlurryAdAgent.OnFailedToReceiveAdInterstitial += OnFailedToReceiveAdInterstitial;
		FlurryAdAgent.OnPresentScreenInterstitial += OnPresentScreenInterstitial;
		FlurryAdAgent.OnDismissScreenInterstitial += OnDismissScreenInterstitial;
		FlurryAdAgent.OnLeaveApplicationInterstitial += OnLeaveApplicationInterstitial;
		
		FlurryAdAgent.OnAdShown += OnAdShown;
		FlurryAdAgent.OnAdHidden += OnAdHidden;
		FlurryAdAgent.OnVideoAdFinished += OnVideoAdFinished;
	}
	
	private void OnDisable(){
		FlurryAdAgent.OnReceiveAd -= OnReceiveAd;
		FlurryAdAgent.OnFailedToReceiveAd -= OnFailedToReceiveAd;
		FlurryAdAgent.OnPresentScreen -= OnPresentScreen;
		FlurryAdAgent.OnDismissScreen -= OnDismissScreen;
		FlurryAdAgent.OnLeaveApplication -= OnLeaveApplication;
		
		FlurryAdAgent.OnReceiveAdInterstitial -= OnReceiveAdInterstitial;
		FlurryAdAgent.OnFailedToReceiveAdInterstitial -= OnFailedToReceiveAdInterstitial;
		FlurryAdAgent.OnPresentScreenInterstitial -= OnPresentScreenInterstitial;
		FlurryAdAgent.OnDismissScreenInterstitial -= OnDismissScreenInterstitial;
		FlurryAdAgent.OnLeaveApplicationInterstitial -= OnLeaveApplicationInterstitial;
		
		FlurryAdAgent.OnAdShown -= OnAdShown;
		FlurryAdAgent.OnAdHidden -= OnAdHidden;
		FlurryAdAgent.OnVideoAdFinished -= OnVideoAdFinished;
	}
	
	
	
    //ADS
	private void OnReceiveAd(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnReceiveAd() Fired.");
	}
	
	/// <summary>
	/// Only the first log line depends on _debug; the error log and the banner fallback run on
	/// every failure, and an object named AdObject-Main with an adBannerController must exist in
	/// the scene, or the lookup fails.
	/// </summary>
	private void OnFailedToReceiveAd(string err){
		if (_debug)
			Debug.Log("Flurry banner Failed");
		Debug.Log(this.GetType().ToString() + " - OnFailedToReceiveAd() Fired. Error: " + err);
		GameObject.Find("AdObject-Main").GetComponent<adBannerController>().tryToShowNextBanner();
	}
	
	private void OnPresentScreen(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnPresentScreen() Fired.");
	}
	
	private void OnDismissScreen(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnDismissScreen() Fired.");
	}
	
	private void OnLeaveApplication(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnLeaveApplication() Fired.");
	}
	
	/// <summary>
	/// Writes a status line into the GUIText on the object named Score5 and sets the static
	/// availability flag on RevMobSampleAppCSharp.
	/// </summary>
	private void OnReceiveAdInterstitial(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + "Flurryyy - OnReceiveAdInterstitial() Fired.");
		GameObject.Find("Score5").guiText.text = "Fluryy 555: " + "recieved";
		RevMobSampleAppCSharp.flurryIntersitialIsAvailable = true;
	}
	
	/// <summary>
	/// The availability flag is left unchanged here; Score5 and AdObject-Main with a
	/// RevMobSampleAppCSharp component must both exist for this handler to finish.
	/// </summary>
	private void OnFailedToReceiveAdInterstitial(string err){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - Flurryyy OnFailedToReceiveAdInterstitial() Fired. Error: " + err);
		GameObject.Find("Score5").guiText.text = "Fluryy 555 : " + "failed";
		GameObject.Find("AdObject-Main").GetComponent<RevMobSampleAppCSharp>().cacheFlurryIntersitial();
	}
	
	private void OnPresentScreenInterstitial(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnPresentScreenInterstitial() Fired.");
	}
	
	private void OnDismissScreenInterstitial(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnDismissScreenInterstitial() Fired.");
	}
	
	private void OnLeaveApplicationInterstitial(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnLeaveApplicationInterstitial() Fired.");
	}

	
	private void OnAdShown(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnAdShown() Fired.");
	}
	
	private void OnAdHidden(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnAdHidden() Fired.");
	}

	private void OnVideoAdFinished(){
		if (_debug)
			Debug.Log(this.GetType().ToString() + " - OnVideoAdFinished() Fired.");
	}
	

}
