/*
 * Hands the player from the on-foot character to a vehicle or to third-person controls when that
 * character enters this trigger. The trigger disables its own collider so it fires once, starts a
 * fade to black on the gameplay handler, and after two seconds switches controls through that same
 * handler.
 */
using UnityEngine;
using System.Collections;

public class PlayerEntering_Car : MonoBehaviour {
	public bool enableCarControls;//if using car for player as for level 1 and 2.
	public bool enableThirdPersonControl;//if using humanoid character with third person controller

	/// <summary>
	/// Matches any collider whose root object holds a vThirdPersonController; if both flags are
	/// set, car controls win.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.transform.root.GetComponent<Invector.CharacterController.vThirdPersonController> ()) {
			GetComponent<BoxCollider> ().enabled = false;

			StartCoroutine (Gameplay_Script_Handler.gsh.initFadeToBlack (1));
			if (enableCarControls) {
				StartCoroutine (delayedEnableCarControls ());
			} else if (enableThirdPersonControl) {
				StartCoroutine (delayedEnableThirdPersonControls ());
			}

		}
	}

	/// <summary>
	/// Level 1 enables playerCar, and level 2 enables the fire truck with the camera retargeted at
	/// distance 10 and height 6. Any other level skips both, yet loadCarControls still runs.
	/// </summary>
	IEnumerator delayedEnableCarControls()
	{
		yield return new WaitForSeconds (2);
		if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 1) {
			Gameplay_Script_Handler.gsh.playerCar.GetComponent<RCC_CarControllerV3> ().canControl = true;
			Gameplay_Script_Handler.gsh.vehicleCam.SetActive (true);
			Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive (false);
			Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive (false);
			Gameplay_Script_Handler.gsh.playerCarEnter.SetActive (false);
			Gameplay_Script_Handler.gsh.enableLevelCompleteTrigger ();
		} else if (Gameplay_Script_Handler.gsh.selectedLevel_Prefs == 2) {
			Gameplay_Script_Handler.gsh.playerFireTruck.GetComponent<RCC_CarControllerV3> ().canControl = true;
			Gameplay_Script_Handler.gsh.vehicleCam.SetActive (true);
			Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera> ().SetPlayerCar (Gameplay_Script_Handler.gsh.playerFireTruck);
			Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera> ().distance = 10;
			Gameplay_Script_Handler.gsh.vehicleCam.GetComponent<RCC_Camera> ().height = 6;
			Gameplay_Script_Handler.gsh.thirdPersonPlayerCam.SetActive (false);
			Gameplay_Script_Handler.gsh.thirdPersonPlayer.SetActive (false);
			Gameplay_Script_Handler.gsh.playerTruckEnter.SetActive (false);
		}
		Gameplay_Script_Handler.gsh.loadCarControls ();
	}
	/// <summary>
	/// After the same two-second delay, only the third-person controls are loaded.
	/// </summary>
	IEnumerator delayedEnableThirdPersonControls()

	{
		yield return new WaitForSeconds (2);
		Gameplay_Script_Handler.gsh.loadThirdPersonControls ();
	}
}
