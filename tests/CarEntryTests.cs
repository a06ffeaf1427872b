/*
 * Checks what happens when a collider under the third-person player enters a level's entry
 * trigger. For level 1 the car gets control, and for level 2 the fire truck gets control. For
 * level 3 the car trigger fires but no vehicle gets control. Each test builds a fresh level
 * through Scene, after setting "selectedLevel" so that the handler's Awake reads it.
 */
using UnityEngine;
using Xunit;

public class CarEntryTests {
	/// <summary>
	/// The key is set before Scene.Level because Awake reads it while the handler component is
	/// being added.
	/// </summary>
	static Gameplay_Script_Handler Level (int selectedLevel) {
		PlayerPrefs.SetInt ("selectedLevel", selectedLevel);
		return Scene.Level ();
	}

	[Theory]
	[InlineData (1, true, false)]
	[InlineData (2, false, true)]
	[InlineData (3, false, false)]
	public void PlayerEntersTheLevelsVehicle (int selectedLevel, bool car, bool truck) {
		// In every row, including level 3, the test expects the trigger's BoxCollider to end up
		// disabled and the car controls panel to be showing.
		Gameplay_Script_Handler level = Level (selectedLevel);
		GameObject entry = Scene.Enter (level, Scene.PlayerCollider (level));
		RCC_Camera vehicleCamera = level.vehicleCam.GetComponent<RCC_Camera> ();
		Assert.False (entry.GetComponent<BoxCollider> ().enabled);
		Assert.Equal (car, level.playerCar.GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.Equal (truck, level.playerFireTruck.GetComponent<RCC_CarControllerV3> ().canControl);
		Assert.Equal (car || truck, level.vehicleCam.activeSelf);
		Assert.Equal (car || truck, !level.thirdPersonPlayerCam.activeSelf && !level.thirdPersonPlayer.activeSelf && !entry.activeSelf);
		// The truck row expects the camera to target the fire truck at distance 10 and height 6.
		// The other rows expect the camera to keep its defaults: null, 0 and 0.
		Assert.Equal (truck ? (level.playerFireTruck, 10f, 6f) : (null, 0, 0), (vehicleCamera.playerCar, vehicleCamera.distance, vehicleCamera.height));
		Assert.Equal (car, level.levelCompleteTrigger.activeSelf);
		Assert.True (level.carControlsPanel.activeSelf && !level.thirdPersonControlsPanel.activeSelf);
	}

	[Fact]
	public void ThirdPersonEntryLoadsItsControls () {
		Gameplay_Script_Handler level = Level (1);
		PlayerEntering_Car entering = level.playerCarEnter.GetComponent<PlayerEntering_Car> ();
		// The trigger is switched to third-person mode and the car controls are shown first, so
		// the assertions can tell that the panels were swapped.
		entering.enableCarControls = false;
		entering.enableThirdPersonControl = true;
		level.carControlsPanel.SetActive (true);
		level.thirdPersonControlsPanel.SetActive (false);
		Scene.Enter (level, Scene.PlayerCollider (level));
		Assert.True (level.thirdPersonControlsPanel.activeSelf && !level.carControlsPanel.activeSelf);
		Assert.True (level.thirdPersonPlayer.activeSelf);
	}

	[Fact]
	public void ColliderWithoutTheControllerChangesNothing () {
		Gameplay_Script_Handler level = Level (1);
		// This collider has no parent, so its root is its own object and not the player. The test
		// expects the trigger to stay enabled and the car controls to stay hidden.
		GameObject entry = Scene.Enter (level, new GameObject ().AddComponent<Collider> ());
		Assert.True (entry.GetComponent<BoxCollider> ().enabled);
		Assert.False (level.carControlsPanel.activeSelf);
	}
}
