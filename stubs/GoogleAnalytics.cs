// Stand-in for the analytics service's client, which can't be had here: it sends nothing and logs each call.
using UnityEngine;

public static class GoogleAnalytics {
	public static void StartTracking () { Debug.Log("Analytics: tracking started"); }

	public static class Client {
		public static void SendScreenHit (string screenName) { Debug.Log("Analytics: screen hit " + screenName); }
	}
}
