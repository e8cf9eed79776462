/*
 * Saves booleans through PlayerPrefs as 1 or 0; anything else, or nothing saved, reads false.
 */
using UnityEngine;

public class PlayerPrefsHandler {

	public static void SetBool (string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static bool GetBool (string key) {
		return PlayerPrefs.GetInt(key) == 1;
	}
}
