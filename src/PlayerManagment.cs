/*
 * Holds the game's shared settings as static fields: store identity and versions, the text of the
 * native popups, the popup about to be requested, and the more-games catalogue state. Being
 * static, these values outlive scene loads, so the tests' base class resets the ones it depends on
 * before each scene.
 */
using System.Collections.Generic;

public class PlayerManagment
{
	/// <summary>
	/// None is both the idle value and, when requested on Android, the rate-us popup, whose first
	/// button opens the review page in the tests.
	/// </summary>
	public enum NativePopType
	{
		None,
		RatingButton,
		StoreRatingButton,
		Internet,
		VersionHard,
		VersionSoft,
		OneImp,
		SuccessImp,
		CompleteImp,
		FailedImp,
		HomeRemoveAds,
		MoreGamesShow,
		GoHome,
		ResetPage
	}

	/// <summary>
	/// After a No or OK answer this is back to None, as the popup tests check.
	/// </summary>
	public static NativePopType NativeType = NativePopType.None;

	public static string GameName = "Our Game";
	public static string BundleId = "com.example.ourgame";
	public static string IosAppId = "1000000000";
	/// <summary>
	/// Saved as KHardPopUpVersion when a soft update popup is answered with either button; a hard
	/// update saves nothing.
	/// </summary>
	public static string VersionAndroid = "1.0";
	public static string VersioniOS = "1.0";
	public static string MoreGamesLink = "https://www.example.com/more-games";
	public static string RemoveAdsProductId = "remove_ads";

	public static string RatingTitle = "Rate ";
	public static string RatingMessage = "If you enjoy the game, please take a moment to rate it.";
	public static string RatingRateNowButtonContent = "Rate Now";
	public static string RatingLaterButtonContent = "Later";

	public static string Internettitle = "No Internet";
	public static string InternetMessage = "Please check your internet connection.";
	public static string InternetButtonContent = "OK";

	public static string HardUpdateTitle = "Update Available";
	public static string HardAnroidMsg = "A new version is available on Google Play.";
	public static string HardiOSMsg = "A new version is available on the App Store.";
	public static string HardUpdateForceButtonContent = "Update";
	public static string HardUpdateButtonContent = "Update";
	public static string HardUpdateNoButtonContent = "No";

	public static string OneImpTitle = "Impression";
	public static string OneImpMessage = string.Empty;
	public static string OneImpButtonContent = "OK";
	public static string SuccessImpTitle = "Impressions Complete";
	public static string SuccessImpMessage = "All impressions are done.";
	public static string SuccessImpButtonContent = "OK";
	public static string CompleteImpTitle = "Task Complete";
	public static string CompleteImpMessage = "Tap OK to claim your reward.";
	public static string CompleteImpButtonContent = "OK";
	public static string FailedImpTitle = "Task Failed";
	/// <summary>
	/// The tests see a return after 30 seconds complete the task and one after 5 seconds fail it.
	/// </summary>
	public static string FailedImpMessage = "Stay away 10 to 200 seconds, then come back.";
	public static string FailedImpButtonContent = "OK";

	public static string HomeRemoveAdsTitle = "Remove Ads";
	public static string HomeRemoveAdsMessage = "Remove all ads from the game?";
	public static string HomeRemoveAdsButtonContent = "Yes";
	public static string HomeRemoveAdsNoButtonContent = "No";
	public static string MoreGamesTitle = "More Games";
	public static string MoreGamesMessage = "Discover more of our games?";
	public static string MoreGamesButtonContent = "Yes";
	public static string MoreGamesNoButtonContent = "No";
	public static string GoHomeTitle = "Home";
	public static string GoHomeMessage = "Go back to the home screen?";
	public static string GoHomeButtonContent = "Yes";
	public static string GoHomeNoButtonContent = "No";
	public static string ResetPageTitle = "Restart";
	public static string ResetPageMessage = "Restart this level?";
	public static string ResetPageButtonContent = "Yes";
	public static string ResetPageNoButtonContent = "No";

	public static bool IsOneTimeMarketingLoad = false;
	public static bool IsOurStoreLoad = true;
	/// <summary>
	/// Empty until the host points it at its server's /catalogue; a failed download there hides the
	/// more-games button.
	/// </summary>
	public static string APIOurStoreLink = string.Empty;
	public static int OurStoreItemLenght = 0;
	/// <summary>
	/// Filled by the more-games panel's Start; the tests clear it before each scene so their counts
	/// start from zero.
	/// </summary>
	public static List<MoreGameDetails> moreList = new List<MoreGameDetails>();
}
