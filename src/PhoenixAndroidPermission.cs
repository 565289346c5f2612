/*
 * Checks and requests Android runtime permissions through Unity's Java bridge. Off Android every
 * permission counts as granted without a call.
 */
using UnityEngine;

public class PhoenixAndroidPermission : MonoBehaviour
{
	public static PhoenixAndroidPermission Instance;

	void Awake()
	{
		Instance = this;
	}

	// Answers whether the permission is granted, asking for it first when it is not.
	public bool RequestPermission(AndroidPermission permission)
	{
		if(Application.platform != RuntimePlatform.Android)
		{
			return true;
		}
		string name = "android.permission." + permission;
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		// checkSelfPermission answers 0 for granted, so the request is made only when it is not,
		// and the second check reports the state after that call.
		if(ca.Call<int>("checkSelfPermission", name) != 0)
		{
			ca.Call("requestPermissions", new string[] { name }, 0);
		}
		return ca.Call<int>("checkSelfPermission", name) == 0;
	}
}
