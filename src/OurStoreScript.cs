/*
 * Downloads a JSON list of other games from a configured URL, keeps the entries that suit the
 * current platform in the shared PlayerManagment.moreList, and shows one of them at random as a
 * name, a downloaded image and a button that opens its store link. Start reuses a non-empty cached
 * list and only fetches when the list is empty. GetRandomGame hides the button first, shows it
 * only when an entry exists, and sets StoreLink, which ButtonClicked then opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using System.Net;

public class OurStoreScript : MonoBehaviour 
{
	public static OurStoreScript Instance; 

	string StoreLink;
	public GameObject GameButton;
	public Text GameNameText;
	public Image ViewImg;

	[System.Serializable]
	public struct RootObjectOurStore
	{
		public bool status;
		public string message;

		[System.Serializable]
		public struct ArrayEntry
		{
			public string imagePath;
			public string iOS;
			public string gameName;
			public string android;
		}
		public ArrayEntry[] data;
	};

	void Awake()
	{
		Instance = this;
	}	

	// Use this for initialization
	void Start () 
	{
		// A list filled by an earlier instance is shared, so another fetch is skipped and only a
		// new random pick is made.
		if(PlayerManagment.moreList.Count > 0)
		{
			GetRandomGame();
		}
		else
		{
			GetMoreGamesDetails();
		}
	}

	public void GetMoreGamesDetails()
	{
		if(!PlayerManagment.IsOurStoreLoad)
		{
			return;
		}
		if(PlayerManagment.APIOurStoreLink == string.Empty)
		{
			return;
		}
		// The list is replaced before the download, so a failed download leaves it empty and
		// GetRandomGame keeps the button hidden.
		PlayerManagment.moreList = new List<MoreGameDetails>();
		// HttpGet catches every exception and returns null, so network failures arrive here as an
		// empty result rather than a throw.
		string DownloadMoreGame = HttpGet(PlayerManagment.APIOurStoreLink);
		if(string.IsNullOrEmpty(DownloadMoreGame))
		{
			GetRandomGame();
			return;
		}
		RootObjectOurStore ourStoreData = JsonUtility.FromJson <RootObjectOurStore> (DownloadMoreGame);
		// This stores the raw entry count before filtering, so it can be larger than
		// moreList.Count.
		PlayerManagment.OurStoreItemLenght = ourStoreData.data.Length;
		for(int i = 0; i < ourStoreData.data.Length; i++)
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// An entry is skipped when it is this app itself or when its package is already
				// installed on the device.
				if(ourStoreData.data[i].android != PlayerManagment.BundleId 
					&& !CheckAndroidGameInstalled(ourStoreData.data[i].android))
				{
					PlayerManagment.moreList.Add( new MoreGameDetails()
						{ imagePath = ourStoreData.data[i].imagePath, gameName = ourStoreData.data[i].gameName, storeLink = "market://details?id=" + ourStoreData.data[i].android } );
				}	
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
			{
				if(ourStoreData.data[i].iOS != PlayerManagment.IosAppId)
				{
					PlayerManagment.moreList.Add(new MoreGameDetails()
						{ imagePath = ourStoreData.data[i].imagePath, gameName = ourStoreData.data[i].gameName, storeLink = "itms-apps://itunes.apple.com/app/id" + ourStoreData.data[i].iOS});	
				}
			}
			else
			{
				// Other platforms, such as the editor, keep every entry and give it a fixed web
				// link.
				PlayerManagment.moreList.Add(new MoreGameDetails()
					{ imagePath = ourStoreData.data[i].imagePath, gameName = ourStoreData.data[i].gameName, storeLink = "https://www.google.com" });	
			}
		}
		GetRandomGame();
	}

	bool CheckAndroidGameInstalled(string bundleName)
	{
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
				// The package name is read into a managed string before Dispose releases the Java
				// object.
				jo.Dispose();
				if (pn.CompareTo(bundleName ) == 0)
				{       
					return true;
				}
			}
			return false;
		}
		else if(Application.platform == RuntimePlatform.WindowsEditor)
		{
			return false;
		}
		return true;
	}

	public void GetRandomGame()
	{
		GameButton.SetActive(false);
		int j = PlayerManagment.moreList.Count;
		if(j == 0)
			return;

		// The integer overload excludes the upper bound, so with j = 3 the result is 0, 1 or 2,
		// which is always a valid index.
		int random = UnityEngine.Random.Range(0, j);
		MoreGameDetails objMore = PlayerManagment.moreList[random];
		GameNameText.text = objMore.gameName;
		StoreLink = objMore.storeLink;

		GameButton.SetActive(true);

		StartCoroutine (WaitForDownloadImage (objMore.imagePath));
	}

	string HttpGet (string url)
	{
		HttpWebRequest req = WebRequest.Create (url) as HttpWebRequest;
		string result = null;
		try
		{
			using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse) 
			{
				StreamReader reader = new StreamReader (resp.GetResponseStream ());
				result = reader.ReadToEnd ();
			}
		}
		catch
		{

		}
		return result;
	}

	IEnumerator WaitForDownloadImage(string path)
	{
		WWW www = new WWW (path);
		yield return www;
		// The sprite covers the whole texture with a centred pivot, and SetNativeSize then resizes
		// the image to the texture's pixel size.
		ViewImg.sprite = Sprite.Create(www.texture, new Rect(0f, 0f, www.texture.width,
			www.texture.height), new Vector2(0.5f, 0.5f));
		ViewImg.SetNativeSize();
		www.Dispose();
	}

	public void ButtonClicked()
	{
		CommonScript.Instance.ButtonClickSound();
		// StoreLink is only assigned in GetRandomGame, which is also the only place that activates
		// the button.
		Application.OpenURL(StoreLink);
	}
}
