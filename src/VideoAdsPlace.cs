/// <summary>
/// Two places for video ads: the shop and a level's end.
/// </summary>
public enum VideoAdsPlace
{
	Shop,
	LevelEnd
}
