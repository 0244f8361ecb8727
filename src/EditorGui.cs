/// <summary>
/// The level editor.
/// </summary>
public class EditorGui
{
	/// <summary>
	/// The level open in the editor.
	/// </summary>
	public LevelConfigAbstract level;
}
