// Stand-in for the Facebook SDK's share dialog, which can't be had here: Feed logs the post it is handed, and
// nothing is posted.
using UnityEngine;

public static class FB {
	public static void Feed (string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "") {
		Debug.Log("share: feed post link: " + link + " name: " + linkName + " caption: " + linkCaption + " description: " + linkDescription);
	}
}
