/// <summary>
/// Static access to the game's setup, state and main parts.
/// </summary>
public static class The
{
	public static GameSetup setup = new GameSetup();
	public static Config config = new Config();
	public static CampaignSetup campaignSetup = new CampaignSetup();
	public static Progress progress = (Progress)setup.CreateDefaultSave();
	public static EditorGui editorGui = new EditorGui();
	public static GameLogic gameLogic = new GameLogic();

	/// <summary>
	/// The level being played.
	/// </summary>
	public static LevelConfigAbstract levelAbstract;

	public static CampaignSetup campaigns { get { return campaignSetup; } }
}
