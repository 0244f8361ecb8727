using System.Collections.Generic;

/// <summary>
/// A campaign's progress: the index of the last completed level (-1 for none) and the stars of
/// each completed level.
/// </summary>
public class CampaignInfo
{
	public int lastLevel = -1;
	public List<int> stars = new List<int>();
}
