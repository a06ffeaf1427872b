using UnityEngine;

/// <summary>
/// The game's glue to the ad SDK: rewarded videos, the remove-ads purchase and log lines.
/// </summary>
public static class ConsoliGSSUtills {
	public static void showRewardedVideo () {
		ConsoliAds.ShowRewardedVideo ();
	}

	public static void logScreen (string message) {
		Debug.Log (message);
	}

	/// <summary>
	/// Keeps the purchase under the key that MyStoreHandler.Start reads.
	/// </summary>
	public static void removeAds () {
		PlayerPrefs.SetInt ("RemoveAds", 1);
	}
}
