// Stand-in for the TaurusX ad SDK on the device: it shows no ads and earns nothing. A full-screen ad reports,
// on a later frame, that it was shown and watched to the end; mix (native) views only record whether they are shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TaurusXAdSdk.Api
{
	public static class AdService
	{
		private static readonly HashSet<string> s_ShownMixViews = new HashSet<string>();

		public static bool isInitialized { get; private set; }

		// Ad units whose mix view is on screen now.
		public static IReadOnlyCollection<string> shownMixViews
		{
			get { return s_ShownMixViews; }
		}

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
			if (IsReady(adUnit))
			{
				s_ShownMixViews.Add(adUnit);
			}
		}

		public static void HideMixView(string adUnit)
		{
			s_ShownMixViews.Remove(adUnit);
		}
	}
}
