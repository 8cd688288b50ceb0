// Stand-in for the analytics plug-in, which can't be had here: it reports each screen to the log.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		Debug.Log("analytics screen: " + title);
	}
}
