using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class StoreTests {
	public StoreTests () {
		PlayerPrefs.DeleteAll ();
		// The singleton is cleared so that each test's first store starts as the only one.
		MyStoreHandler.myStoreInstance = null;
		GSSInAppPurchases.paid = false;
		GSSInAppPurchases.paidIds.Clear ();
		// A field-like event keeps its handlers in a private field with the same name. Nulling
		// that field drops the handlers left by stores from earlier tests.
		typeof (ConsoliAds).GetField ("onRewardedVideoAdShownEvent", BindingFlags.Static | BindingFlags.NonPublic).SetValue (null, null);
	}

	static MyStoreHandler Started (bool inMyStoreRewardedAds = true) {
		MyStoreHandler store = Scene.Store (inMyStoreRewardedAds);
		store.gameObject.SendMessage ("Start");
		return store;
	}

	[Fact]
	public void CoinBalanceAndCoinsPerLevel () {
		MyStoreHandler store = Started ();
		Assert.Equal (0, store.getTotalCoins ());
		store.setTotalCoins (1200);
		Assert.Equal (1200, PlayerPrefs.GetInt ("totalCoins_Earned"));
		Assert.Equal (200, store.assignCoinsPerLevel (1));
	}

	[Theory]
	[InlineData (1000, true)]
	[InlineData (999, false)]
	public void BuyProductDeductsNothing (int coins, bool affordable) {
		MyStoreHandler store = Started ();
		store.setTotalCoins (coins);
		Assert.Equal (affordable, store.buyProduct (1));
		Assert.Equal (coins, store.getTotalCoins ());
		Assert.Equal (1000, store.returnCostOfProduct (1));
	}

	[Theory]
	[InlineData (true, true, 1300)]
	[InlineData (false, true, 1200)]
	[InlineData (true, false, 1200)]
	public void RewardedVideoPaysAFlaggedEnabledStore (bool flagged, bool enabled, int coins) {
		MyStoreHandler store = Started (flagged);
		store.setTotalCoins (1200);
		store.gameObject.SetActive (enabled);
		store.showRewardedAd ();
		Assert.Equal (coins, store.getTotalCoins ());
	}

	[Fact]
	public void UnpaidPurchaseClosesTheSheet () {
		MyStoreHandler store = Started ();
		store.buyInApp (2);
		Assert.Equal (0, store.getTotalCoins ());
		Assert.False (store.inAppSheet.activeSelf);
	}

	[Theory]
	[InlineData (0, 1, 0, 0, false)]
	[InlineData (1, 0, 10, 0, false)]
	[InlineData (2, 0, 0, 1000, false)]
	[InlineData (3, 0, 0, 5000, false)]
	[InlineData (4, 0, 0, 10000, false)]
	[InlineData (5, 0, 0, 0, true)]
	[InlineData (6, 1, 10, 0, false)]
	public void PaidPurchaseGrantsBySkuOrder (int sku, int removeAds, int unlockLevel, int coins, bool allCars) {
		MyStoreHandler store = Started ();
		GSSInAppPurchases.paid = true;
		store.buyInApp (sku);
		Assert.Equal (removeAds, PlayerPrefs.GetInt ("RemoveAds"));
		Assert.Equal (removeAds == 0, store.RemoveAdsButton.activeSelf);
		Assert.Equal (unlockLevel, PlayerPrefs.GetInt ("unlockLevel"));
		Assert.Equal (unlockLevel == 0, Menus_Script_Handler.msh.levelLocks [1].activeSelf);
		Assert.Equal (coins, store.getTotalCoins ());
		Assert.Equal (allCars, Enumerable.Range (0, 5).All (i => PlayerPrefs.GetInt ("Car" + i) == 1));
		Assert.Equal (sku != 6, store.unlockAllButton.activeSelf);
	}

	[Fact]
	public void RestoreGrantsOnlyWhatWasPaid () {
		MyStoreHandler store = Started ();
		store.RestoreButtonClick ();
		Assert.Equal (0, PlayerPrefs.GetInt ("RemoveAds"));
		GSSInAppPurchases.paid = true;
		store.buyInApp (0);
		PlayerPrefs.DeleteAll ();
		store.RestoreButtonClick ();
		Assert.Equal (1, PlayerPrefs.GetInt ("RemoveAds"));
	}

	[Theory]
	[InlineData (0, true)]
	[InlineData (1, false)]
	public void StartShowsRemoveAdsUntilBought (int removeAds, bool shown) {
		MyStoreHandler store = Scene.Store ();
		// The button starts in the opposite state, so the assertion only passes if Start itself
		// sets it.
		store.RemoveAdsButton.SetActive (!shown);
		PlayerPrefs.SetInt ("RemoveAds", removeAds);
		store.gameObject.SendMessage ("Start");
		Assert.Equal (shown, store.RemoveAdsButton.activeSelf);
	}

	[Fact]
	public void LaterStoreDestroysItself () {
		MyStoreHandler first = Started ();
		Assert.False (Started ().gameObject.activeSelf);
		Assert.Same (first, MyStoreHandler.myStoreInstance);
	}

	[Fact]
	public void FreshInstallOpensLevelOne () {
		Started ();
		Menus_Script_Handler.msh.levelCheck ();
		Assert.False (Menus_Script_Handler.msh.levelLocks [0].activeSelf);
		Assert.True (Menus_Script_Handler.msh.levelLocks [1].activeSelf);
	}
}
