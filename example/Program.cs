// Plays the engine's part and no more. Its one argument is the level chosen in the menu.
using System;
using UnityEngine;

// Gameplay_Script_Handler reads this key in Awake, which runs inside Scene.Level, so the level
// must be set before that call; with no argument the level is 1.
PlayerPrefs.SetInt ("selectedLevel", args.Length > 0 ? int.Parse (args [0]) : 1);
MyStoreHandler store = Scene.Store ();
Gameplay_Script_Handler level = Scene.Level ();
// Nothing here calls Start by itself, so it is sent by hand before any store call.
store.gameObject.SendMessage ("Start");
store.showRewardedAd ();
store.buyInApp (2);
store.RestoreButtonClick ();
Console.WriteLine ($"coins: {store.getTotalCoins ()}, purchase sheet open: {store.inAppSheet.activeSelf}");

// For level 2 this fires the fire-truck trigger; for any other level it fires the car trigger.
Scene.Enter (level, Scene.PlayerCollider (level));
// Level 1 should print the car as driveable and level 2 the fire truck.
Console.WriteLine ($"level {level.selectedLevel_Prefs}: car drives: {level.playerCar.GetComponent<RCC_CarControllerV3> ().canControl}, fire truck drives: {level.playerFireTruck.GetComponent<RCC_CarControllerV3> ().canControl}");
Console.WriteLine ($"vehicle camera: {level.vehicleCam.activeSelf}, third-person camera: {level.thirdPersonPlayerCam.activeSelf}, car controls: {level.carControlsPanel.activeSelf}, level-complete trigger: {level.levelCompleteTrigger.activeSelf}");
