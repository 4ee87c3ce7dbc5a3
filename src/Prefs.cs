/*
 * Stores any value as JSON text under a PlayerPrefs key and parses it back into the requested
 * type.
 */
using UnityEngine;
using Newtonsoft.Json;

public static class Prefs {
	public static void SaveJson<T>(string key, T value) => PlayerPrefs.SetString(key, JsonConvert.SerializeObject(value));

	public static T LoadJson<T>(string key) => JsonConvert.DeserializeObject<T>(PlayerPrefs.GetString(key));
}
