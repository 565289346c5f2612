/*
 * Drives the rewards task through the host's scene: a new date, five impressions each closed with
 * OK, a return after some seconds, then the completion check. The tests read the posted click, the
 * popup type and the saved values. They also check that the task file turns the task on or off and
 * which marketing object outlives a scene load.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static PlayerManagment.NativePopType;

public class MarketingTests : GameScene
{
	/// <summary>
	/// Taps OK on each impression's alert so its OnComplete runs before the next impression.
	/// </summary>
	void ShowFiveImpressions()
	{
		for (int i = 0; i < 5; i++)
		{
			MarketingScript.ImpressionShow();
			MobileNativeAlert.Tap(0);
		}
	}

	[Fact]
	public void FiveImpressionsAndAReturnAfter30SecondsPostTheClick()
	{
		MarketingScript.NewDate();
		ShowFiveImpressions();
		// 30 seconds away lies inside the task's window; BackTooSoonFails uses 5, which does not.
		Host.ComeBackAfter(30);
		MarketingScript.CheckImpressionCompleted();
		Assert.Equal(CompleteImp, PlayerManagment.NativeType);
		MobileNativeAlert.Tap(0);

		Assert.Contains("4/5 Impression Complete", output.ToString());
		Assert.Contains("Alert: " + PlayerManagment.SuccessImpTitle, output.ToString());
		// The click checked is the last body the local server recorded.
		Assert.StartsWith("deviceId=" + AndroidDevice.AndroidId + "&bundleId=" + PlayerManagment.BundleId
			+ "&marketAppBundleId=com.waffle.moneyplant&skuName=", PromoServer.Clicks[^1]);
		Assert.Equal(0, MarketingScript.InterstitialCount);
		// Completing the task stores today's date as dd-MM-yyyy under KMTodayAPI.
		Assert.Equal(DateTime.Now.ToString("dd-MM-yyyy"), DatabaseScript.GetDataWithoutKey("KMTodayAPI"));
	}

	[Fact]
	public void OnIPhoneTheTaskPostsTheClickWithTheIPhoneId()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		MarketingScript.NewDate();
		// The iOS build's ImpressionShow turns the task on; this build is Android's.
		MarketingScript.TodayTaskAvailable = true;
		ShowFiveImpressions();
		Host.ComeBackAfter(30);
		MarketingScript.CheckImpressionCompleted();
		MobileNativeAlert.Tap(0);

		Assert.StartsWith("deviceId=" + SystemInfo.deviceUniqueIdentifier + "&", PromoServer.Clicks[^1]);
	}

	[Fact]
	public void BackTooSoonFails()
	{
		MarketingScript.NewDate();
		ShowFiveImpressions();
		Host.ComeBackAfter(5);
		MarketingScript.CheckImpressionCompleted();

		Assert.Equal(FailedImp, PlayerManagment.NativeType);
	}

	/// <summary>
	/// A file naming another app turns the task off; an empty or missing file leaves it on.
	/// </summary>
	[Theory]
	[InlineData("{\"Apps\":[{\"App\":\"com.example.other\"}]}", false)]
	[InlineData("", true)]
	[InlineData(null, true)]
	public void TheTaskFileTurnsTheTaskOnOrOff(string taskFile, bool on)
	{
		// A fresh folder for each case keeps an earlier case's task file from being read.
		AndroidDevice.ExternalStorage = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(AndroidDevice.ExternalStorage + "/talrelia");
		if (taskFile != null)
			File.WriteAllText(AndroidDevice.ExternalStorage + "/talrelia/com_waffle_moneyplant.txt", taskFile);

		MarketingScript.NewDate();
		MarketingScript.ImpressionShow();

		Assert.Equal(on, MarketingScript.TodayTaskAvailable);
		// An impression alert opens only when the task is on.
		Assert.Equal(on, MobileNativeAlert.Open != null);
	}

	[Fact]
	public void OnlyTheFirstMarketingObjectSurvivesASceneLoad()
	{
		// In the stub, LoadScene keeps only objects marked by DontDestroyOnLoad, so finding only
		// the first object shows that the second was never kept or was destroyed.
		new GameObject("SecondMarketing").AddComponent<MarketingScript>();

		SceneManager.LoadScene("HomeScreen");

		Assert.NotNull(GameObject.Find("MarketingScript"));
		Assert.Null(GameObject.Find("SecondMarketing"));
	}
}
