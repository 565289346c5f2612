/// <summary>
/// One entry of the task file's Apps list, filled from its JSON.
/// </summary>
[System.Serializable]
public class Apps
{
	public string App;
}
