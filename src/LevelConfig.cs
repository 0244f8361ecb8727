using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

/// <summary>
/// A level. Its JSON: name, offsetX, offsetY, numberOfColumns, numberOfRows, and rows, each with
/// the start colour names of its cells.
/// </summary>
public class LevelConfig : LevelConfigAbstract
{
	public int offsetX;
	public int offsetY;
	public int numberOfColumns;
	public int numberOfRows;
	public List<Row> rows = new List<Row>();

	public void DeserializeJson(JsonObject source)
	{
		Name = source.GetString("name");
		offsetX = (int)source.GetLong("offsetX");
		offsetY = (int)source.GetLong("offsetY");
		numberOfColumns = (int)source.GetLong("numberOfColumns");
		numberOfRows = (int)source.GetLong("numberOfRows");
		foreach (JSONValue rowValue in source.GetArray("rows"))
		{
			Row row = new Row();
			foreach (JSONValue cellValue in rowValue.Obj.GetArray("cells"))
			{
				CellConfig cell = new CellConfig();
				cell.startColor = (ColorKind)Enum.Parse(typeof(ColorKind), cellValue.Str);
				row.cells.Add(cell);
			}
			rows.Add(row);
		}
	}
}
