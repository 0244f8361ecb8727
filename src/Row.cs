/*
 * One row of a level's cells, filled in order by LevelConfig.DeserializeJson.
 */
using System.Collections.Generic;

public class Row
{
	public List<CellConfig> cells = new List<CellConfig>();
}
