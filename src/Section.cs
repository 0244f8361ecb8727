/*
 * Section keeps no state of its own: each property reads or writes the level config open in the
 * editor, so edits land directly on that level.
 */
using UnityEngine;
using System.Collections.Generic;

public class Section {
    public int offsetX { get { return level.offsetX; } set { level.offsetX = value; } }
    private static LevelConfig level { get { return The.editorGui.level as LevelConfig; } }
    public int offsetY { get { return level.offsetY; } set { level.offsetY = value; } }
    public int numberOfColumns {get{ return level.numberOfColumns;}} 
    public int numberOfRows { get { return level.numberOfRows; } set { level.numberOfRows = value; } }
    public List<Row> rows { get { return level.rows; } }
}
