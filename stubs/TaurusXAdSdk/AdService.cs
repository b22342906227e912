// Stand-in for the TaurusX ad SDK on the device: it shows no ads and earns nothing. A full-screen ad reports,
// on a later frame, that it was shown and watched to the end; mix (native) views show nothing and log when they are shown or hidden.
using System;
using UnityEngine;

namespace TaurusXAdSdk.Api
{
	public static class AdService
	{
		public static bool isInitialized { get; private set; }

		public static void Initialize()
		{
			isInitialized = true;
		}

		public static bool IsReady(string adUnit)
		{
			return isInitialized && !string.IsNullOrEmpty(adUnit);
		}

		// Rewarded or interstitial ad: onResult(shown, rewarded) on the next frame.
		public static void Show(string adUnit, Action<bool, bool> onResult)
		{
			bool ready = IsReady(adUnit);
			Debug.Log("[TaurusX] show " + adUnit + (ready ? "" : " (not ready)"));
			EngineLoop.Post(() => onResult?.Invoke(ready, ready));
		}

		public static void ShowMixView(string adUnit, int x, int y, AdPosition position)
		{
			Debug.Log("[TaurusX] mix view shown: " + adUnit);
		}

		public static void HideMixView(string adUnit)
		{
			Debug.Log("[TaurusX] mix view hidden: " + adUnit);
		}
	}
}
