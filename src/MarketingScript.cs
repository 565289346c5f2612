using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using Ionic.Zlib;

public class MarketingScript : MonoBehaviour
{
	static string KMTodayAPI = "KMTodayAPI";
	static string KInterstitialCount = "KInterstitialCount";

	internal static string MarketInterCount = "5";
	internal static string MarketAPI = "https://api.promo-network.example:4000/v1/companyApplication";
	internal static string MarketAppBundleID = "com.waffle.moneyplant";

	internal static string MarketSkuName = "unity_royaltownparty";
	internal static string MarketPath = "talrelia";

	internal static int InterstitialCount = 0;
	internal static bool IsImpression = false;
	internal static bool TodayTaskAvailable = false;

	internal static string ImpressionUTC = string.Empty;
	internal static bool IsTaskErrorCorrection = false;
	internal static string AppLandingImpressionUTC = string.Empty;
	internal static string ImpressionTime = "10";

	private static int cnt;

	void Awake()
	{
		if(!PlayerManagment.IsOneTimeMarketingLoad)
		{
			DontDestroyOnLoad(gameObject);
			PlayerManagment.IsOneTimeMarketingLoad = true;
		}
	}

	public static void NewDate()
	{
		InterstitialCount = 0;
		DatabaseScript.SetDataWithoutKey(KMTodayAPI, "12-03-2016", true);
		DatabaseScript.SetDataWithoutKey(KInterstitialCount, InterstitialCount.ToString(), true);
		GetImpressionCount();
	}

	public static void GetImpressionCount()
	{
		string val = DatabaseScript.GetDataWithoutKey(KInterstitialCount);
		if (val == string.Empty) 
		{
			InterstitialCount = 0;
		} 
		else 
		{
			InterstitialCount = Convert.ToInt32 (val);
		}
		CheckFile ();
	}

	public static bool checkPackageAppIsPresent(string package)
	{
		#if UNITY_ANDROID
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");  
			AndroidJavaObject pm = ca.Call<AndroidJavaObject>("getPackageManager");     
			AndroidJavaObject installedPackages = pm.Call<AndroidJavaObject>("getInstalledPackages", 0); 
			int size = installedPackages.Call<int>("size"); 
			for (int i = 0; i < size; i++)
			{
				AndroidJavaObject jo = installedPackages.Call<AndroidJavaObject>("get", i); 
				string pn = jo.Get<string>("packageName"); 
				if (pn.CompareTo(package ) == 0)
				{       
					return true;
				}
			}
			return false;
		}
		#endif
		return false;
	}

	internal static void ImpressionShow()
	{
		ImpressionUTC = string.Empty;
		IsImpression = false;

		if(MarketAPI == string.Empty && MarketAppBundleID == string.Empty && MarketSkuName == string.Empty)
			return;
        if (Application.platform == RuntimePlatform.Android && !checkPackageAppIsPresent (MarketAppBundleID))
			return;

		#if UNITY_IOS
        TodayTaskAvailable = true;
        #else
        if(!PhoenixAndroidPermission.Instance.RequestPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE))
		{
			TodayTaskAvailable = true;
		}
        #endif

        if (!TodayTaskAvailable)
			return;

		string val = DatabaseScript.GetDataWithoutKey(KMTodayAPI);
		if(val == string.Empty || val != DateTime.Now.ToString("dd-MM-yyyy"))
		{
			InterstitialCount ++;	
			if(MarketInterCount == string.Empty)
			{
				MarketInterCount = "5";
			}

			if(InterstitialCount == Convert.ToInt32(MarketInterCount))
			{
				DatabaseScript.SetDataWithoutKey(KInterstitialCount, InterstitialCount.ToString(), true);
				PlayerManagment.NativeType = PlayerManagment.NativePopType.SuccessImp;
				AlneZo.MobileNativeRequest.NativeRequest();
			}
			else if(InterstitialCount < Convert.ToInt32(MarketInterCount))
			{
				DatabaseScript.SetDataWithoutKey(KInterstitialCount, InterstitialCount.ToString(), true);
				PlayerManagment.OneImpMessage = InterstitialCount.ToString() + "/" + MarketInterCount + " Impression Complete";
				PlayerManagment.NativeType = PlayerManagment.NativePopType.OneImp;
				AlneZo.MobileNativeRequest.NativeRequest();
			}
		}
	}

	void OnApplicationPause(bool pause) 
	{
		if(!pause)
		{
			#if UNITY_IOS
			IsTaskErrorCorrection = false;
            #else
            if(IsTaskErrorCorrection)
				AppLandingImpressionUTC = DateTime.Now.Ticks.ToString();
            #endif
        }
    }

	internal static void CheckImpressionCompleted()
	{
		if(MarketInterCount == string.Empty)
		{
			MarketInterCount = "5";
		}

		if(InterstitialCount < Convert.ToInt32(MarketInterCount))
			return;

		if(MarketAPI == string.Empty && MarketAppBundleID == string.Empty && MarketSkuName == string.Empty)
			return;
        if (Application.platform == RuntimePlatform.Android && !checkPackageAppIsPresent (MarketAppBundleID))
			return;

		if(!TodayTaskAvailable)
			return;

		string val = DatabaseScript.GetDataWithoutKey(KMTodayAPI);
		if(val == string.Empty || val != DateTime.Now.ToString("dd-MM-yyyy"))
		{
			if(AppLandingImpressionUTC == string.Empty)
			{
				AppLandingImpressionUTC = DateTime.Now.Ticks.ToString();
			}

			if(ImpressionUTC == string.Empty)
			{
				ImpressionUTC = DateTime.Now.Ticks.ToString();
			}

			if(ImpressionTime == string.Empty)
			{
				ImpressionTime = "10";
			}

	
			TimeSpan TMimpressionTime = TimeSpan.FromSeconds(Convert.ToInt64(ImpressionTime));
			TimeSpan TMimpressionMaxTime = TimeSpan.FromSeconds(200);
			if((Convert.ToInt64(AppLandingImpressionUTC) >= (Convert.ToInt64(ImpressionUTC) + TMimpressionTime.Ticks))
				&& (Convert.ToInt64(AppLandingImpressionUTC) <= (Convert.ToInt64(ImpressionUTC) + TMimpressionMaxTime.Ticks)))
			{
				PlayerManagment.NativeType = PlayerManagment.NativePopType.CompleteImp;
				AlneZo.MobileNativeRequest.NativeRequest();
			}
			else
			{
				PlayerManagment.NativeType = PlayerManagment.NativePopType.FailedImp;
				AlneZo.MobileNativeRequest.NativeRequest();
			}
		}
		IsTaskErrorCorrection = false;
		AppLandingImpressionUTC = string.Empty;
		ImpressionUTC = string.Empty;

		IsImpression = false;
	}

	internal static void ClickAPICheck()
	{
		if(!TodayTaskAvailable)
			return;

		if(MarketInterCount == string.Empty)
		{
			MarketInterCount = "5";
		}

		if(InterstitialCount < Convert.ToInt32(MarketInterCount))
			return;

		string val = DatabaseScript.GetDataWithoutKey(KMTodayAPI);
		if(val == string.Empty || val != DateTime.Now.ToString("dd-MM-yyyy"))
		{
			if(MarketAPI != string.Empty && MarketAppBundleID != string.Empty && MarketSkuName != string.Empty)
			{
				TodayCallDone();
				HttpScript.Instance.PostMarketingClick();
			}
		}
	}

	internal static string GetDeviceID()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"); 
			AndroidJavaObject contentResolver = ca.Call<AndroidJavaObject>("getContentResolver");            
			AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
			return secure.CallStatic<string>("getString", contentResolver, "android_id");
		}
		if(Application.platform == RuntimePlatform.IPhonePlayer)
			return SystemInfo.deviceUniqueIdentifier;
		return "472444a796783b16";
	}

	internal static void TodayCallDone()
	{
		DatabaseScript.SetDataWithoutKey(KMTodayAPI, DateTime.Now.ToString("dd-MM-yyyy"), true);
		DatabaseScript.SetDataWithoutKey(KInterstitialCount, "0", true);
		InterstitialCount = 0;
	}

	public static void CheckFile()
	{
		if(MarketAppBundleID == string.Empty)
			return;
		if (Application.isMobilePlatform)
		{
			if (!checkPackageAppIsPresent (MarketAppBundleID))
				return;
#if UNITY_ANDROID
			if(!PhoenixAndroidPermission.Instance.RequestPermission(AndroidPermission.WRITE_EXTERNAL_STORAGE))
			{
				TodayTaskAvailable = true;
				return;
			}
#endif
		}
        string val = MarketAppBundleID.Replace ('.', '_');
		if(System.IO.Directory.Exists(GetAndroidExternalStoragePath() + "/"+ MarketPath))
		{
			if(System.IO.File.Exists(GetAndroidExternalStoragePath() + "/"+ MarketPath + "/" + val + ".txt"))
			{
				if(MarketPath == string.Empty)
				{
					MarketPath = "talrelia";
				}

				cnt = 0;
				string location = System.IO.File.ReadAllText(GetAndroidExternalStoragePath() + "/"+ MarketPath + "/" + val + ".txt");
				if (location != string.Empty) {
					MarketingRootObject desearilizeData = JsonUtility.FromJson <MarketingRootObject> (location);
					foreach (Apps item in desearilizeData.Apps) {
						if (item.App.ToString() == PlayerManagment.BundleId) {
							cnt++;
							TodayTaskAvailable = true;
							break;
						}
					}

					if (cnt == 0) {
						TodayTaskAvailable = false;
					}
				} else {
					TodayTaskAvailable = true;
				}
			}
			else
			{
				TodayTaskAvailable = true;
			}
		}
		else
		{
			TodayTaskAvailable = true;
		}
	}

	private static string GetAndroidExternalStoragePath()
	{
		string path = string.Empty;
		try
		{
			#if UNITY_ANDROID
			AndroidJavaClass jc = new AndroidJavaClass("android.os.Environment");
			path = jc.CallStatic<AndroidJavaObject>("getExternalStorageDirectory")
				.Call<string>("getAbsolutePath");
#endif
			return path;
		}
		catch (Exception e)
		{
			return e.Message;
		}
	}
}
