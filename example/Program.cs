// The host's part: plays Unity for the game scripts. It starts the replacement server, sets the phone
// up, builds the scene in code, sends Start, then plays the player: by argument, none (tap the
// more-games button), "popup TYPE BUTTON" (a native popup and its tap) or "task" (the rewards task).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using AlneZo;

Host.BuildScene();
Host.Store.gameObject.SendMessage("Start");
Console.WriteLine("More games panel: " + Host.Store.GameNameText.text + ", image " + Host.Store.ViewImg.sizeDelta.x + "x"
	+ Host.Store.ViewImg.sizeDelta.y + ", button shown: " + Host.Store.GameButton.activeSelf);

if (args.Length == 0)
{
	Host.Store.ButtonClicked();
}
else if (args[0] == "popup")
{
	PlayerManagment.NativeType = Enum.Parse<PlayerManagment.NativePopType>(args[1]);
	MobileNativeRequest.NativeRequest();
	MobileNativeAlert.Tap(int.Parse(args[2]));
}
else if (args[0] == "task")
{
	MarketingScript.NewDate();
	for (int i = 0; i < 5; i++)
	{
		MarketingScript.ImpressionShow();
		MobileNativeAlert.Tap(0);
	}
	Host.ComeBackAfter(30);
	MarketingScript.CheckImpressionCompleted();
	MobileNativeAlert.Tap(0);
}

public static class Host
{
	public static OurStoreScript Store;
	public static MarketingScript Marketing;

	public static void BuildScene()
	{
		string server = PromoServer.Start();
		Application.platform = RuntimePlatform.Android;
		AndroidDevice.InstalledPackages = new List<string> { MarketingScript.MarketAppBundleID, "com.example.puzzlegarden" };
		AndroidDevice.ExternalStorage = Path.Combine(SourceFolder(), "../stubs/device");
		PlayerManagment.APIOurStoreLink = server + "/catalogue";
		MarketingScript.MarketAPI = server + "/click";

		CommonScript common = new GameObject("CommonScript").AddComponent<CommonScript>();
		common.ButtonClickAudio = common.gameObject.AddComponent<AudioSource>();
		new GameObject("UIMenuHandler").AddComponent<UIMenuHandler>();
		new GameObject("HttpScript").AddComponent<HttpScript>();
		new GameObject("PhoenixAndroidPermission").AddComponent<PhoenixAndroidPermission>();
		Marketing = new GameObject("MarketingScript").AddComponent<MarketingScript>();
		Store = new GameObject("OurStoreScript").AddComponent<OurStoreScript>();
		Store.GameButton = new GameObject("GameButton");
		Store.GameNameText = new GameObject("GameNameText").AddComponent<Text>();
		Store.ViewImg = new GameObject("ViewImg").AddComponent<Image>();
	}

	// The player leaves the game for a while; the game's ad code marks when, and asks for the check
	// on return, which Unity announces with OnApplicationPause(false).
	public static void ComeBackAfter(int seconds)
	{
		MarketingScript.ImpressionUTC = DateTime.Now.AddSeconds(-seconds).Ticks.ToString();
		MarketingScript.IsTaskErrorCorrection = true;
		Marketing.gameObject.SendMessage("OnApplicationPause", false);
	}

	static string SourceFolder([CallerFilePath] string path = "") => Path.GetDirectoryName(path);
}
