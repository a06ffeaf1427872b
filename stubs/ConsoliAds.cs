// Stand-in for the ad SDK: no ad network; a rewarded video counts as watched at once.
using System;

public class ConsoliAds {
	public static event Action onRewardedVideoAdShownEvent;

	public static void ShowRewardedVideo () {
		onRewardedVideoAdShownEvent?.Invoke ();
	}
}
