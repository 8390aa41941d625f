using UnityEngine;

/// <summary>
/// tryToShowiAd has an empty body, so calling it shows nothing.
/// </summary>
public class iAdBannerAd : MonoBehaviour {
	bool isWaiting; 
	/// <summary>
	/// This is static and shared by all instances, and starts false.
	/// </summary>
	public static bool iAdIsAvailable=false;
	bool isAdCanceled;
	// Use this for initialization
	void Start () {

	}

	
	//iAdを表示しようとする
	public void tryToShowiAd () {

	}
				 
}
