/// <summary>
/// One more-games entry: its image address, shown name and store link.
/// </summary>
public class MoreGameDetails
{
	public string imagePath;
	public string gameName;
	public string storeLink;
}
