/// <summary>
/// StatisticCollector.Flush posts the records to the game's server only for PHP.
/// </summary>
public enum StatisticsKind
{
	PHP
}
