/*
 * Keeps the player's coin balance in PlayerPrefs and runs the store: per-level coin rewards,
 * coin-price checks, coins from rewarded video and in-app purchases. The first instance becomes a
 * static, scene-surviving instance that the reward paths read and write through. Purchases go to
 * GSSInAppPurchases with this object as the IGSSInAppPurchases receiver, and its handlers here
 * grant or log by the SKU's position in gssInApp.SKUS.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class MyStoreHandler : MonoBehaviour, IGSSInAppPurchases {
	/// <summary>
	/// Holds the last value passed to setTotalCoins; reads of the balance go to PlayerPrefs, not to
	/// this field.
	/// </summary>
	int totalCoins;
	[Header ("######### Rewards per Level #########")]
	public int [] totalRewardsPerLevel;
	[Header ("######### Cost of Product #########")]
	public int [] costOfProduct;

	[Header ("######### Video Ads Rewards and Coins Packs #########")]
	[SerializeField]
	bool inMyStoreRewardedAds;
	public int videoReward;
	public int firstPack, secondPack, thirdPack;

	[Header ("######### Store Related Buttons #########")]
	public GameObject RemoveAdsButton;
	public GameObject unlockAllButton;
	public GameObject inAppSheet;

	[Header ("######### GSS-INAPPS Script Reference #########")]
	public GSSInAppPurchases gssInApp;

	/// <summary>
	/// The first instance to wake claims this; later copies destroy their GameObject.
	/// </summary>
	public static MyStoreHandler myStoreInstance = null;

	public void PurchaseCanceled (string sku)
	{
	}
	public MyStoreHandler () {

	}

	void Awake () {
		if (myStoreInstance == null) {
			myStoreInstance = this;
		}else if (myStoreInstance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Subscribed while enabled and removed in OnDisable, so a disabled store gets no ad callbacks.
	/// </summary>
	void OnEnable () {
        ConsoliAds.onRewardedVideoAdShownEvent += rewardedAdCompleted;
	}

	void OnDisable () {
        ConsoliAds.onRewardedVideoAdShownEvent -= rewardedAdCompleted;
	}

	/// <summary>
	/// Hides the remove-ads button only when RemoveAds is exactly 1; a missing key reads as 0 and
	/// shows it.
	/// </summary>
	void Start () {
		if (PlayerPrefs.GetInt("RemoveAds") == 1)
		{
			RemoveAdsButton.SetActive (false);
		} else {
			RemoveAdsButton.SetActive (true);
		}
	}

	/// <summary>
	/// Read straight from PlayerPrefs, so it is 0 before any save.
	/// </summary>
	public int getTotalCoins()
	{
		return PlayerPrefs.GetInt ("totalCoins_Earned");
	}

	public void setTotalCoins(int coins)
	{
		totalCoins = coins;
		PlayerPrefs.SetInt ("totalCoins_Earned", totalCoins);
	}

	public int assignCoinsPerLevel(int levelNumber)
	{
		return totalRewardsPerLevel [levelNumber];
	}
			
		

	/// <summary>
	/// True when balance &gt;= cost; for example, 300 coins against a cost of 300 passes.
	/// </summary>
	bool returnCheckTotalCoinsForProduct(int productNumber)
	{
		if (getTotalCoins () >= costOfProduct [productNumber]) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Only reports whether the balance covers the cost; no coins are deducted here.
	/// </summary>
	public bool buyProduct(int productNumber)
	{
		if (returnCheckTotalCoinsForProduct (productNumber)) {
			return true;
		} else {
			return false;
		}
	}

	public int returnCostOfProduct (int productNumber)
	{
		return costOfProduct [productNumber];
	}

	public void showRewardedAd()
	{
		ConsoliGSSUtills.showRewardedVideo ();
	}

	/// <summary>
	/// For example, a balance of 120 with videoReward 50 becomes 170.
	/// </summary>
	void rewardedAdCompleted(){
		if (inMyStoreRewardedAds) {
            ConsoliGSSUtills.logScreen("Rewarded video ad completed now giving reward of: " + videoReward + " Coins");
            myStoreInstance.setTotalCoins(myStoreInstance.getTotalCoins() + videoReward);
		} 
	}

	/// <summary>
	/// temp is a position in gssInApp.SKUS, in the same order PurchaseSuccessful uses.
	/// </summary>
	public void buyInApp (int temp)
	{
		string Id = gssInApp.SKUS [temp].ID;
		handlerIAPItem(Id);
	}

	public void handlerIAPItem(string id)
	{
		GSSInAppPurchases.PurchaseItem(id, this);
	}

	/// <summary>
	/// The ID is tested against each SKU with no else, so the branches are independent, and SKUS
	/// needs at least seven entries or these lookups throw. By position: 0 removes ads, 1 unlocks
	/// levels, 2 to 4 are coin packs, 5 unlocks cars, 6 unlocks everything.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		if (Id.Equals (gssInApp.SKUS [0].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully: Remove Ads");
			ConsoliGSSUtills.removeAds ();
			RemoveAdsButton.SetActive (false);
		}
		if (Id.Equals (gssInApp.SKUS [1].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully: Unlock All Levels");
			// levelCheck runs after the pref is written, so it reads the new value.
			PlayerPrefs.SetInt ("unlockLevel", 10);
			Menus_Script_Handler.msh.levelCheck ();
		}
		if (Id.Equals (gssInApp.SKUS [2].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully Pack of " + firstPack + " Coins");
			myStoreInstance.setTotalCoins (myStoreInstance.getTotalCoins () + firstPack);
		}
		if (Id.Equals (gssInApp.SKUS [3].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully Pack of  " + secondPack + " Coins");
			myStoreInstance.setTotalCoins (myStoreInstance.getTotalCoins () + secondPack);
		}
		if (Id.Equals (gssInApp.SKUS [4].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully Pack of  " + thirdPack + " Coins");
			myStoreInstance.setTotalCoins (myStoreInstance.getTotalCoins () + thirdPack);
		}
		if (Id.Equals (gssInApp.SKUS [5].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully: Unlock All Cars");
			// Marks Car0 through Car4 as owned with the value 1.
			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt ("Car" + i, 1);
			}
		}
		// Combines the level unlock and ad removal, and also hides the unlock-all button.
		if (Id.Equals (gssInApp.SKUS [6].ID)) {
			ConsoliGSSUtills.logScreen ("In Apps Purchased Successfully: Unlock Everything");
			PlayerPrefs.SetInt ("unlockLevel", 10);
			Menus_Script_Handler.msh.levelCheck ();
			ConsoliGSSUtills.removeAds ();
			RemoveAdsButton.SetActive (false);
			unlockAllButton.SetActive (false);

		}
	}

	public void RestoreButtonClick()
	{
		GSSInAppPurchases.restorePurchases (this);
	}

	/// <summary>
	/// Each branch only logs; whatever the ID, the purchase sheet is hidden at the end.
	/// </summary>
	public void PurchaseFailed(string Id)
	{
		if (gssInApp.SKUS [0].ID.Equals (Id)) {
			Debug.Log ("######################## Remove Ads InApp Canceled ###########################");
		} 
		if (gssInApp.SKUS [1].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		if (gssInApp.SKUS [2].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		if (gssInApp.SKUS [3].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		if (gssInApp.SKUS [4].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		if (gssInApp.SKUS [5].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		if (gssInApp.SKUS [6].ID.Equals (Id)) {
			Debug.Log ("######################## Unlock All(Levels) InApp Canceled ###########################");
		}
		inAppSheet.SetActive (false);
	}
}
