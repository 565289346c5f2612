// Stand-in for the native popup plugin: an alert is printed and stays open until the host taps one of
// its buttons (0 the first, 1 the second); the tap goes to OnComplete.
using System;

public class MobileNativeAlert
{
	public static MobileNativeAlert Open { get; internal set; }

	public event Action<int> OnComplete;

	public static MobileNativeAlert ShowOneButtonAlert(string title, string message, string button)
	{
		return Show(title, message, "[" + button + "]");
	}

	public static MobileNativeAlert ShowTwoButtonAlert(string title, string message, string yesButton, string noButton)
	{
		return Show(title, message, "[" + yesButton + "] [" + noButton + "]");
	}

	static MobileNativeAlert Show(string title, string message, string buttons)
	{
		Console.WriteLine("Alert: " + title + " | " + message + " | " + buttons);
		return Open = new MobileNativeAlert();
	}

	public static void Tap(int button)
	{
		MobileNativeAlert alert = Open;
		Open = null;
		Console.WriteLine("Tapped button " + button);
		alert.OnComplete?.Invoke(button);
	}
}
