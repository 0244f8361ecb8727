/// <summary>
/// Score values, static and not readonly, so they can change at run time.
/// </summary>
public static class ScoresSetup
{
	public static int normalCandyKill = 20;
}
