using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh scene that the example's host builds, with the game's saved data,
// settings and open alert cleared, and reads what the game prints.
public abstract class GameScene
{
	protected readonly StringWriter output = new StringWriter();

	protected GameScene()
	{
		GameObject.all.Clear();
		SceneManager.LoadScene("Main");
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Billing.SetPaid(false);
		MobileNativeAlert.Open = null;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		PlayerManagment.NativeType = PlayerManagment.NativePopType.None;
		PlayerManagment.IsOneTimeMarketingLoad = false;
		PlayerManagment.moreList.Clear();
		Host.BuildScene();
	}

	protected void Popup(PlayerManagment.NativePopType type, int button)
	{
		PlayerManagment.NativeType = type;
		AlneZo.MobileNativeRequest.NativeRequest();
		MobileNativeAlert.Tap(button);
	}
}
