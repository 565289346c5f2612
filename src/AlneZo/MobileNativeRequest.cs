using UnityEngine;
using System;

namespace AlneZo
{
	public class MobileNativeRequest : MonoBehaviour 
	{
		public enum UserAction
		{
			Refuse  = 0,
			Postpone  = 1,
			Feedback = 2,
			Rate = 3
		}

		private static readonly string RATING_DIALOG_GAMEOBJECT = "MobileNativeRatingDialog";

		private static System.Action<UserAction> customBehaviour;

		public static MobileNativeRequest Instance  {get; private set;}

		public static void NativeRequest()
		{
			customBehaviour = null;
			DoNativeRequest();
		}

		public static void NativeRequest(System.Action<UserAction> callback)
		{
			customBehaviour = callback;
			DoNativeRequest();
		}

		private static void DoNativeRequest()
		{
			#if UNITY_IPHONE || UNITY_ANDROID
			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.Internet)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.Internettitle, 
					PlayerManagment.InternetMessage, 
					PlayerManagment.InternetButtonContent);
				if(ratingDialog != null) {
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionHard)
			{
				string version = string.Empty;
				if(Application.platform == RuntimePlatform.Android)
				{
					version = PlayerManagment.HardAnroidMsg;
				}
				else
				{
					version = PlayerManagment.HardiOSMsg;
				}
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.HardUpdateTitle,
					version, 
					PlayerManagment.HardUpdateForceButtonContent);

				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.OneImp)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.OneImpTitle, 
					PlayerManagment.OneImpMessage, 
					PlayerManagment.OneImpButtonContent);

				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.CompleteImp)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.CompleteImpTitle, 
					PlayerManagment.CompleteImpMessage, 
					PlayerManagment.CompleteImpButtonContent);
				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.SuccessImp)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.SuccessImpTitle, 
					PlayerManagment.SuccessImpMessage, 
					PlayerManagment.SuccessImpButtonContent);
				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.FailedImp)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowOneButtonAlert(PlayerManagment.FailedImpTitle, 
					PlayerManagment.FailedImpMessage, 
					PlayerManagment.FailedImpButtonContent);
				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionSoft)
			{
				string version = string.Empty;
				if(Application.platform == RuntimePlatform.Android)
				{
					version = PlayerManagment.HardAnroidMsg;
				}
				else
				{
					version = PlayerManagment.HardiOSMsg;
				}

				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.HardUpdateTitle, 
					version, 
					PlayerManagment.HardUpdateButtonContent, 
					PlayerManagment.HardUpdateNoButtonContent);

				if(ratingDialog != null) {
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}
			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.HomeRemoveAds)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.HomeRemoveAdsTitle, 
					PlayerManagment.HomeRemoveAdsMessage, 
					PlayerManagment.HomeRemoveAdsButtonContent, 
					PlayerManagment.HomeRemoveAdsNoButtonContent);

				if(ratingDialog != null) {
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.MoreGamesShow)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.MoreGamesTitle, 
					PlayerManagment.MoreGamesMessage, 
					PlayerManagment.MoreGamesButtonContent, 
					PlayerManagment.MoreGamesNoButtonContent);
				if(ratingDialog != null) {
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.GoHome)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.GoHomeTitle, 
					PlayerManagment.GoHomeMessage, 
					PlayerManagment.GoHomeButtonContent, 
					PlayerManagment.GoHomeNoButtonContent);
				if(ratingDialog != null) 
				{
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.ResetPage)
			{
				MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.ResetPageTitle, 
					PlayerManagment.ResetPageMessage, 
					PlayerManagment.ResetPageButtonContent, 
					PlayerManagment.ResetPageNoButtonContent);
				if(ratingDialog != null) {
					ratingDialog.OnComplete += OnIosRatingDialogCallback;
				}
			}

			if(PlayerManagment.NativeType == PlayerManagment.NativePopType.None || 
				PlayerManagment.NativeType == PlayerManagment.NativePopType.StoreRatingButton 
				|| PlayerManagment.NativeType == PlayerManagment.NativePopType.RatingButton)
			{
				if(Application.internetReachability != NetworkReachability.NotReachable)
				{
					MobileNativeAlert ratingDialog = MobileNativeAlert.ShowTwoButtonAlert(PlayerManagment.RatingTitle+PlayerManagment.GameName, 
						PlayerManagment.RatingMessage, 
						PlayerManagment.RatingRateNowButtonContent, 
						PlayerManagment.RatingLaterButtonContent);

					if(ratingDialog != null) {
						ratingDialog.OnComplete += OnIosRatingDialogCallback;
					}
				}
			}
			#endif
		}

		private static void DefaultCallback(UserAction action) 
		{
			if(customBehaviour != null)
				customBehaviour(action);
			else
				PerformDefaultBehaviour(action);
		}

		private static void PerformDefaultBehaviour(UserAction action) 
		{
			switch (action) 
			{
			case UserAction.Refuse:
				{
					if((PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionHard) 
						|| (PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionSoft))
					{
						if(Application.platform == RuntimePlatform.Android)
						{
							DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid, true);
						}
						else
						{
							DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS, true);
						}
					}

					if((PlayerManagment.NativeType == PlayerManagment.NativePopType.CompleteImp))
					{
						MarketingScript.ClickAPICheck();
					}

					PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
					CommonScript.Instance.ResetButtonClickPress();
				}
				break;

			case UserAction.Rate:
				{
					CommonScript.Instance.ResetButtonClickPress();
					if(PlayerManagment.NativeType == PlayerManagment.NativePopType.HomeRemoveAds)
					{
						CommonScript.Instance.HomeScreenRemovePopUpDone();
					}

					if(PlayerManagment.NativeType == PlayerManagment.NativePopType.MoreGamesShow)
					{
						CommonScript.Instance.HomeScreenMoreGamesPopUpDone();
					}

					if(PlayerManagment.NativeType == PlayerManagment.NativePopType.GoHome)
					{
						UIMenuHandler.Instance.HomeButtonDone();
					}

					if(PlayerManagment.NativeType == PlayerManagment.NativePopType.ResetPage)
					{
						UIMenuHandler.Instance.ResetButtonDone();
					}

					if(PlayerManagment.NativeType == PlayerManagment.NativePopType.None || 
						PlayerManagment.NativeType == PlayerManagment.NativePopType.StoreRatingButton 
						|| PlayerManagment.NativeType == PlayerManagment.NativePopType.RatingButton)
					{
						if(Application.platform == RuntimePlatform.IPhonePlayer)
						{
							Application.OpenURL("itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId + "?action=write-review");
						}
						else if(Application.platform == RuntimePlatform.Android)
						{
							Application.OpenURL("market://details?id=" + PlayerManagment.BundleId);
						}

						DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KRateUsVersion, Application.version, true);

					}

					if((PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionHard) 
						|| (PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionSoft))
					{
						if(Application.platform == RuntimePlatform.IPhonePlayer)
						{
							Application.OpenURL("itms-apps://itunes.apple.com/app/id" + PlayerManagment.IosAppId);
						}
						else if(Application.platform == RuntimePlatform.Android)
						{
							Application.OpenURL("market://details?id=" + PlayerManagment.BundleId);
						}

						if((PlayerManagment.NativeType == PlayerManagment.NativePopType.VersionSoft))
						{
							if(Application.platform == RuntimePlatform.Android)
							{
								DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersionAndroid,true);
							}
							else
							{
								DatabaseScript.SetData(PhoenixDatabaseKey.DatabaseKey.KHardPopUpVersion, PlayerManagment.VersioniOS, true);
							}
						}
					}

					if((PlayerManagment.NativeType == PlayerManagment.NativePopType.CompleteImp))
					{
						MarketingScript.ClickAPICheck();
					}

					PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
				}
				break;
			}
		}

		private static UserAction ConvertToUserAction(int index) 
		{
			switch (index) 
			{
			case 0:
				return UserAction.Rate;
			case 1:
				return UserAction.Refuse;
			}
			return UserAction.Refuse;
		}

		private static void OnIosRatingDialogCallback (int button) 
		{
			DefaultCallback(ConvertToUserAction(button));
		}

		private void OnAndroidRatingDialogCallback(string userAction) 
		{
			int action = Convert.ToInt16(userAction);
			DefaultCallback(ConvertToUserAction(action));
			
			Destroy(gameObject);
			Instance = null;
		}
	}
}
