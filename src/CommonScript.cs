/*
 * Plays the button click sound and carries out the remove-ads and more-games actions. A paid
 * remove-ads purchase is saved as KRemoveAds, and more-games opens MoreGamesLink.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class CommonScript : MonoBehaviour
{
	public static CommonScript Instance;

	public AudioSource ButtonClickAudio;

	internal static bool IsButtonClickPress = false;

	void Awake()
	{
		Instance = this;
	}

	public void ResetButtonClickPress()
	{
		IsButtonClickPress = false;
	}

	public void HomeScreenRemovePopUpDone()
	{
		// An unpaid or failed purchase saves nothing, so KRemoveAds stays empty.
		if(Billing.Purchase(PlayerManagment.RemoveAdsProductId))
		{
			DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KRemoveAds, "1", true);
		}
	}

	public void HomeScreenMoreGamesPopUpDone()
	{
		Application.OpenURL(PlayerManagment.MoreGamesLink);
	}

	public void ButtonClickSound()
	{
		ButtonClickAudio.Play();
	}
}
