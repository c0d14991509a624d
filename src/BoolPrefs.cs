/*
 * Stores booleans in PlayerPrefs as the integers 1 or 0, and reads only 1 as true, so a missing
 * key reads false unless a default is passed.
 */
using UnityEngine;

public class BoolPrefs : MonoBehaviour {
    public static void SetBool(string name, bool booleanValue) {
        PlayerPrefs.SetInt(name, booleanValue ? 1 : 0);
    }

    public static bool GetBool(string name) {
        return PlayerPrefs.GetInt(name) == 1 ? true : false;
    }

    public static bool GetBool(string name, bool defaultValue) {
        if (PlayerPrefs.HasKey(name)) {
            return GetBool(name);
        }

        return defaultValue;
    }
}
