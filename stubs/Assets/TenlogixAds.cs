// Stand-in for the ad SDK: prints each call with its arguments. Removing the ads is remembered.
using UnityEngine;

namespace GssAdSdk {
	public static class TenlogixAds {
		static bool adsRemoved;

		static void Print (string call) { Engine.Print("Ads: " + call); }

		public static void logScreen (string screen) { Print("logScreen(" + screen + ")"); }
		public static void destroyBanners () { Print("destroyBanners()"); }
		public static void getInterestitial (string tag) { Print("getInterestitial(" + tag + ")"); }
		public static void getExitAd (string tag) { Print("getExitAd(" + tag + ")"); }
		public static void sendAppInvite (string title, string message) { Print("sendAppInvite(" + title + ", " + message + ")"); }
		public static void removeAllAds () { adsRemoved = true; Print("removeAllAds()"); }
		public static bool areAllAdsRemoved () { return adsRemoved; }
		public static void onApplicationQuit () { Print("onApplicationQuit()"); }
		public static void onApplicationPause (bool isPaused) { Print("onApplicationPause(" + isPaused + ")"); }
		public static void onApplicationResume () { Print("onApplicationResume()"); }
	}
}
