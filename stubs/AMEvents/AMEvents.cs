// Stand-in for the ad SDK (AMEvents): an interstitial always loaded and a banner with a "remove ads" cross; no network.
using System;
using UnityEngine;

#pragma warning disable 67 // events the real SDK raises from the network; the stand-in never does
namespace AMEvents {
	public static class AMEvents {
		public static event Action InterstitialLoadedEvent;
	}

	public static class Ad {
		public static bool CrossEnabled { get; private set; }
		public static event Action CrossClicked;
		public static void EnableCross(bool enable) { CrossEnabled = enable; }
		// The host's click on the banner's cross.
		public static void ClickCross() { if (CrossClicked != null) CrossClicked(); }

		public static class Interstitial {
			public static event Action Impression, VideoImpression, Finished, VideoFinished;
			public static bool IsInterstitialLoaded() { return true; }
			public static void ShowInterstitial() {
				Debug.Log("Interstitial shown");
				if (Impression != null) Impression();
				if (Finished != null) Finished();
			}
		}

		public static class Banner {
			public static bool Disabled { get; private set; }
			public static event Action Click;
			public static void DisableAd() { Disabled = true; Debug.Log("Banner ad disabled"); }
		}
	}
}
