/// <summary>
/// Permissions asked through PhoenixAndroidPermission; each name becomes android.permission.NAME.
/// </summary>
public enum AndroidPermission
{
	WRITE_EXTERNAL_STORAGE
}
