/*
 * Passes the game's saved settings straight through to Unity's PlayerPrefs, so they share that
 * store's keys and persistence; GameConfig reads the saved language through GetInt.
 */
using UnityEngine;

/// <summary>
/// The game's saved settings, kept in the player's prefs.
/// </summary>
public static class GamePrefs
{
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
	}

	/// <summary>
	/// A key never saved yields defaultValue, 0 unless another is given; GameConfig checks the
	/// result against Language before using it.
	/// </summary>
	public static int GetInt(string key, int defaultValue = 0)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
