using UnityEngine;
using System.Collections;

/// <summary>
/// The level's objects and the swaps between walking and driving.
/// </summary>
public class Gameplay_Script_Handler : MonoBehaviour {
	public static Gameplay_Script_Handler gsh;
	public int selectedLevel_Prefs;
	public GameObject playerCar, playerFireTruck;
	public GameObject vehicleCam, thirdPersonPlayerCam, thirdPersonPlayer;
	public GameObject playerCarEnter, playerTruckEnter, levelCompleteTrigger;
	public GameObject fadeToBlackPanel, carControlsPanel, thirdPersonControlsPanel;

	void Awake () {
		gsh = this;
		selectedLevel_Prefs = PlayerPrefs.GetInt ("selectedLevel");
	}

	/// <summary>
	/// Covers the screen for the given seconds and the two seconds of the swap.
	/// </summary>
	public IEnumerator initFadeToBlack (int seconds) {
		fadeToBlackPanel.SetActive (true);
		yield return new WaitForSeconds (seconds + 2);
		fadeToBlackPanel.SetActive (false);
	}

	public void enableLevelCompleteTrigger () {
		levelCompleteTrigger.SetActive (true);
	}

	public void loadCarControls () {
		carControlsPanel.SetActive (true);
		thirdPersonControlsPanel.SetActive (false);
	}

	public void loadThirdPersonControls () {
		thirdPersonControlsPanel.SetActive (true);
		carControlsPanel.SetActive (false);
	}
}
