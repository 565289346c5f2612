using System.Collections.Generic;

// The rewards app's task file: the apps whose task is on today.
[System.Serializable]
public class MarketingRootObject
{
	public List<Apps> Apps;
}
