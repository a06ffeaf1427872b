using UnityEngine;

/// <summary>
/// The menu: shows the lock of each level that is not yet unlocked.
/// </summary>
public class Menus_Script_Handler : MonoBehaviour {
	public static Menus_Script_Handler msh;
	public GameObject [] levelLocks;

	void Awake () {
		msh = this;
	}

	/// <summary>
	/// Levels up to PlayerPrefs "unlockLevel" are open; level 1 is open on a fresh install.
	/// </summary>
	public void levelCheck () {
		int unlockedLevel = PlayerPrefs.GetInt ("unlockLevel", 1);
		for (int i = 0; i < levelLocks.Length; i++) {
			levelLocks [i].SetActive (i + 1 > unlockedLevel);
		}
	}
}
