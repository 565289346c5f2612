/// <summary>
/// Names of saved keys; DatabaseScript stores each under its enum name.
/// </summary>
public class PhoenixDatabaseKey
{
	public enum DatabaseKey
	{
		KHardPopUpVersion,
		KRateUsVersion,
		KRemoveAds
	}
}
