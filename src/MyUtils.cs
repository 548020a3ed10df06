using UnityEngine;

/// <summary>
/// A bool kept in PlayerPrefs under its key, stored as 1 or 0.
/// </summary>
public static class MyUtils
{
	public static bool GetBool(string key)
	{
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}
}
