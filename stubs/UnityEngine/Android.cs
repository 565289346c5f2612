// Stand-in for the phone behind Unity's Java bridge: a small model of an Android device (installed
// packages, android_id, external storage folder, granted permissions) reached through only the Java
// classes and members that the game scripts name. The host sets the model up.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class AndroidDevice
	{
		public static List<string> InstalledPackages = new List<string>();
		public static readonly HashSet<string> GrantedPermissions = new HashSet<string>();
		public static string AndroidId = "9774d56d682e549c";
		public static string ExternalStorage = "/sdcard";
	}

	public class AndroidJavaObject
	{
		readonly string className;
		readonly object value;

		public AndroidJavaObject(string className, object value = null)
		{
			this.className = className;
			this.value = value;
		}

		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

		public T Get<T>(string fieldName) { return (T)Invoke(fieldName, null); }

		// Nothing to release: the model holds no Java references.
		public void Dispose() { }

		protected object Invoke(string member, object[] args)
		{
			switch (className + "." + member)
			{
			case "com.unity3d.player.UnityPlayer.currentActivity":
				return new AndroidJavaObject("android.app.Activity");
			case "android.app.Activity.getPackageManager":
				return new AndroidJavaObject("android.content.pm.PackageManager");
			case "android.content.pm.PackageManager.getInstalledPackages":
				return new AndroidJavaObject("java.util.List", AndroidDevice.InstalledPackages
					.Select(p => new AndroidJavaObject("android.content.pm.PackageInfo", p)).ToList());
			case "java.util.List.size":
				return ((List<AndroidJavaObject>)value).Count;
			case "java.util.List.get":
				return ((List<AndroidJavaObject>)value)[(int)args[0]];
			case "android.content.pm.PackageInfo.packageName":
			case "java.io.File.getAbsolutePath":
				return value;
			case "android.app.Activity.getContentResolver":
				return new AndroidJavaObject("android.content.ContentResolver");
			case "android.provider.Settings$Secure.getString":
				return (string)args[1] == "android_id" ? AndroidDevice.AndroidId : null;
			case "android.os.Environment.getExternalStorageDirectory":
				return new AndroidJavaObject("java.io.File", AndroidDevice.ExternalStorage);
			case "android.app.Activity.checkSelfPermission":
				return AndroidDevice.GrantedPermissions.Contains((string)args[0]) ? 0 : -1;
			// Grants at once, unlike Android, where requestPermissions only starts an asynchronous
			// prompt and checkSelfPermission stays denied until the user answers.
			case "android.app.Activity.requestPermissions":
				AndroidDevice.GrantedPermissions.UnionWith((string[])args[0]);
				return null;
			}
			throw new Exception("No Java member " + className + "." + member);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) { return (T)Invoke(fieldName, null); }

		public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
	}
}
