/*
 * Opens each native popup type through MobileNativeRequest.NativeRequest and taps a button. The
 * effect is checked by the stub's printed lines (Opened, Purchase, Scene loaded) and by the saved
 * values. Button 0 is the first (yes, rate, update, OK) and button 1 the second.
 */
using System;
using AlneZo;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static PlayerManagment.NativePopType;

public class NativePopupTests : GameScene
{
	[Fact]
	public void RateUsOpensTheReviewPageAndSavesTheVersion()
	{
		Popup(None, 0);

		Assert.Contains("Opened market://details?id=" + PlayerManagment.BundleId, output.ToString());
		Assert.Equal(Application.version, DatabaseScript.GetDataWithoutKey("KRateUsVersion"));
	}

	[Fact]
	public void RateUsLaterOnIPhoneAndOffline()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Popup(RatingButton, 0);
		Assert.Contains("Opened itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId + "?action=write-review", output.ToString());

		// Saved values are cleared so the KRateUsVersion check below starts from empty.
		PlayerPrefs.DeleteAll();
		Popup(StoreRatingButton, 1);
		Assert.Equal(string.Empty, DatabaseScript.GetDataWithoutKey("KRateUsVersion"));

		// Offline, a rate-us request opens no alert at all.
		Application.internetReachability = NetworkReachability.NotReachable;
		PlayerManagment.NativeType = None;
		MobileNativeRequest.NativeRequest();
		Assert.Null(MobileNativeAlert.Open);
	}

	[Fact]
	public void SoftUpdateOpensTheStorePageAndSavesTheVersion()
	{
		Popup(VersionSoft, 0);

		Assert.Contains("Opened market://details?id=" + PlayerManagment.BundleId, output.ToString());
		Assert.Equal(PlayerManagment.VersionAndroid, DatabaseScript.GetDataWithoutKey("KHardPopUpVersion"));
	}

	[Fact]
	public void HardUpdateOnlyOpensAndSoftUpdateNoOnlySaves()
	{
		// Hard update's first button only opens the store page; unlike soft update, nothing is
		// saved.
		Popup(VersionHard, 0);
		Assert.Contains("Opened market://details?id=", output.ToString());
		Assert.Equal(string.Empty, DatabaseScript.GetDataWithoutKey("KHardPopUpVersion"));

		// Output is cleared so the Opened check below sees only the soft update's No.
		output.GetStringBuilder().Clear();
		Popup(VersionSoft, 1);
		Assert.DoesNotContain("Opened", output.ToString());
		Assert.Equal(PlayerManagment.VersionAndroid, DatabaseScript.GetDataWithoutKey("KHardPopUpVersion"));
	}

	/// <summary>
	/// Each confirmation popup with the line its Yes prints; Purchase prints unpaid because Billing
	/// starts unpaid in every test.
	/// </summary>
	[Theory]
	[InlineData(HomeRemoveAds, "Purchase remove_ads: unpaid")]
	[InlineData(MoreGamesShow, "Opened https://www.example.com/more-games")]
	[InlineData(GoHome, "Scene loaded: HomeScreen")]
	[InlineData(ResetPage, "Scene loaded: Main")]
	public void ConfirmationYesDoesItsWorkAndNoOnlyCloses(PlayerManagment.NativePopType type, string done)
	{
		Popup(type, 1);
		Assert.DoesNotContain(done, output.ToString());
		Assert.Equal(None, PlayerManagment.NativeType);

		Popup(type, 0);
		Assert.Contains(done, output.ToString());
	}

	[Fact]
	public void RemoveAdsIsSavedOnlyWhenPaid()
	{
		// An unpaid purchase leaves KRemoveAds empty; only after SetPaid(true) is 1 saved.
		Popup(HomeRemoveAds, 0);
		Assert.Equal(string.Empty, DatabaseScript.GetDataWithoutKey("KRemoveAds"));

		Billing.SetPaid(true);
		Popup(HomeRemoveAds, 0);
		Assert.Equal("1", DatabaseScript.GetDataWithoutKey("KRemoveAds"));
	}

	/// <summary>
	/// One-button notices: OK closes them without opening any link.
	/// </summary>
	[Theory]
	[InlineData(Internet)]
	[InlineData(OneImp)]
	[InlineData(SuccessImp)]
	[InlineData(FailedImp)]
	public void NoticeClosesOnOk(PlayerManagment.NativePopType type)
	{
		Popup(type, 0);

		Assert.Null(MobileNativeAlert.Open);
		Assert.DoesNotContain("Opened", output.ToString());
		Assert.Equal(None, PlayerManagment.NativeType);
	}

	[Fact]
	public void TheCallerHearsTheAnswerInsteadOfTheDefault()
	{
		// Feedback is a start value the callback must overwrite; GoHome's first button reaches the
		// caller as Rate, and no scene is loaded.
		MobileNativeRequest.UserAction heard = MobileNativeRequest.UserAction.Feedback;
		PlayerManagment.NativeType = GoHome;
		MobileNativeRequest.NativeRequest(action => heard = action);
		MobileNativeAlert.Tap(0);

		Assert.Equal(MobileNativeRequest.UserAction.Rate, heard);
		Assert.DoesNotContain("Scene loaded", output.ToString());
	}

	[Fact]
	public void AndroidDialogAnswerActsAndDestroysTheDialog()
	{
		// Android's rating dialog answers through a message to the object of this name; the answer
		// 0 acts on NativeType GoHome, and the object is then removed from the scene.
		GameObject dialog = new GameObject("MobileNativeRatingDialog");
		dialog.AddComponent<MobileNativeRequest>();
		PlayerManagment.NativeType = GoHome;

		dialog.SendMessage("OnAndroidRatingDialogCallback", "0");

		Assert.Contains("Scene loaded: HomeScreen", output.ToString());
		Assert.Null(GameObject.Find("MobileNativeRatingDialog"));
	}
}
