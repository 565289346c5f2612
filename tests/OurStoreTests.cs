/*
 * Runs the more-games panel's Start against the local catalogue server and checks which games it
 * picks and shows on each platform. It also covers a failed download and the button's tap.
 */
using UnityEngine;
using Xunit;

public class OurStoreTests : GameScene
{
	[Fact]
	public void AndroidShowsAGameNeitherThisNorInstalledAndItsTapOpensTheStore()
	{
		// On Android, with the host reporting com.example.puzzlegarden installed, Ocean Dash is
		// the game shown; its 120 by 120 size comes from the downloaded image's PNG header.
		Host.Store.gameObject.SendMessage("Start");
		Host.Store.ButtonClicked();

		Assert.Equal("Ocean Dash", Host.Store.GameNameText.text);
		Assert.Equal(120, Host.Store.ViewImg.sizeDelta.x);
		Assert.Equal(120, Host.Store.ViewImg.sizeDelta.y);
		Assert.True(Host.Store.GameButton.activeSelf);
		Assert.Contains("Sound played", output.ToString());
		Assert.Contains("Opened market://details?id=com.example.oceandash", output.ToString());
	}

	[Fact]
	public void AFailedDownloadHidesTheButton()
	{
		// The server answers 404 for /missing, so the download fails and the button is hidden.
		PlayerManagment.APIOurStoreLink = PromoServer.Start() + "/missing";

		Host.Store.gameObject.SendMessage("Start");

		Assert.False(Host.Store.GameButton.activeSelf);
	}

	[Theory]
	[InlineData(RuntimePlatform.IPhonePlayer, 2, "itms-apps://itunes.apple.com/app/id")]
	[InlineData(RuntimePlatform.WindowsEditor, 3, "https://www.google.com")]
	public void OtherPlatformsListMore(RuntimePlatform platform, int listed, string link)
	{
		// iPhone lists 2 games and the editor 3; every link starts with the platform's prefix, and
		// none points to this game's own IosAppId.
		Application.platform = platform;

		Host.Store.gameObject.SendMessage("Start");

		Assert.Equal(listed, PlayerManagment.moreList.Count);
		Assert.DoesNotContain(PlayerManagment.moreList, game => game.storeLink == link + PlayerManagment.IosAppId);
		Assert.All(PlayerManagment.moreList, game => Assert.StartsWith(link, game.storeLink));
	}
}
