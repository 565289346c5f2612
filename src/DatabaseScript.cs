/*
 * Keeps game values as PlayerPrefs strings, keyed by a DatabaseKey's name such as KRemoveAds; save
 * true also calls PlayerPrefs.Save.
 */
using UnityEngine;

public class DatabaseScript
{
	public static void SetData(PhoenixDatabaseKey.DatabaseKey key, string value, bool save)
	{
		SetDataWithoutKey(key.ToString(), value, save);
	}

	public static void SetDataWithoutKey(string key, string value, bool save)
	{
		PlayerPrefs.SetString(key, value);
		if(save)
		{
			PlayerPrefs.Save();
		}
	}

	public static string GetDataWithoutKey(string key)
	{
		return PlayerPrefs.GetString(key);
	}
}
