// Plays the engine's part for the example and the tests: the scenes' objects and inspector values.
using System.Linq;
using System.Reflection;
using Invector.CharacterController;
using UnityEngine;

public static class Scene {
	/// <summary>
	/// The flag defaults to true, so a plain Store () gives a store that pays out for rewarded
	/// videos.
	/// </summary>
	public static MyStoreHandler Store (bool inMyStoreRewardedAds = true) {
		// The menu is built before the store, and its Awake sets Menus_Script_Handler.msh, which
		// the tests read after store calls.
		Menus_Script_Handler menu = new GameObject ().AddComponent<Menus_Script_Handler> ();
		menu.levelLocks = new [] { new GameObject (), new GameObject () };
		MyStoreHandler store = new GameObject ().AddComponent<MyStoreHandler> ();
		store.totalRewardsPerLevel = new [] { 100, 200 };
		store.costOfProduct = new [] { 500, 1000 };
		// The flag is a non-public instance field, so it is set through reflection.
		typeof (MyStoreHandler).GetField ("inMyStoreRewardedAds", BindingFlags.Instance | BindingFlags.NonPublic).SetValue (store, inMyStoreRewardedAds);
		store.videoReward = 100;
		store.firstPack = 1000;
		store.secondPack = 5000;
		store.thirdPack = 10000;
		store.RemoveAdsButton = new GameObject ();
		store.unlockAllButton = new GameObject ();
		store.inAppSheet = new GameObject ();
		store.gssInApp = new GameObject ().AddComponent<GSSInAppPurchases> ();
		// There are seven SKUs, with ids from sku_0 to sku_6, and buyInApp's index picks one of
		// them.
		store.gssInApp.SKUS = Enumerable.Range (0, 7).Select (i => new GSSInAppPurchases.SKU { ID = "sku_" + i }).ToArray ();
		return store;
	}

	/// <summary>
	/// Awake runs inside AddComponent and reads "selectedLevel" at that moment, so the caller must
	/// set that key first.
	/// </summary>
	public static Gameplay_Script_Handler Level () {
		Gameplay_Script_Handler level = new GameObject ().AddComponent<Gameplay_Script_Handler> ();
		level.playerCar = new GameObject ();
		level.playerCar.AddComponent<RCC_CarControllerV3> ();
		level.playerFireTruck = new GameObject ();
		level.playerFireTruck.AddComponent<RCC_CarControllerV3> ();
		// The vehicle camera, the level-complete trigger, the fade panel and the car controls
		// panel start inactive, so the tests can see them switched on by entering a vehicle.
		level.vehicleCam = Hidden ();
		level.vehicleCam.AddComponent<RCC_Camera> ();
		level.thirdPersonPlayerCam = new GameObject ();
		level.thirdPersonPlayer = new GameObject ();
		level.thirdPersonPlayer.AddComponent<vThirdPersonController> ();
		level.playerCarEnter = EntryTrigger ();
		level.playerTruckEnter = EntryTrigger ();
		level.levelCompleteTrigger = Hidden ();
		level.fadeToBlackPanel = Hidden ();
		level.carControlsPanel = Hidden ();
		level.thirdPersonControlsPanel = new GameObject ();
		return level;
	}

	/// <summary>
	/// The collider is parented under the third-person player, so its Transform.root is the
	/// player's transform.
	/// </summary>
	public static Collider PlayerCollider (Gameplay_Script_Handler level) {
		Collider collider = new GameObject ().AddComponent<Collider> ();
		collider.transform.parent = level.thirdPersonPlayer.transform;
		return collider;
	}

	public static GameObject Enter (Gameplay_Script_Handler level, Collider collider) {
		// Only level 2 uses the truck trigger. Every other value, 3 included, uses the car
		// trigger.
		GameObject entry = level.selectedLevel_Prefs == 2 ? level.playerTruckEnter : level.playerCarEnter;
		// OnTriggerEnter is delivered to every component of the trigger object, including
		// PlayerEntering_Car.
		entry.SendMessage ("OnTriggerEnter", collider);
		return entry;
	}

	static GameObject Hidden () {
		GameObject obj = new GameObject ();
		obj.SetActive (false);
		return obj;
	}

	static GameObject EntryTrigger () {
		GameObject trigger = new GameObject ();
		trigger.AddComponent<PlayerEntering_Car> ().enableCarControls = true;
		// The BoxCollider lets the tests check that the trigger gets disabled after the player
		// enters.
		trigger.AddComponent<BoxCollider> ();
		return trigger;
	}
}
