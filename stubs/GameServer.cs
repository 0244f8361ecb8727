// Stand-in for the game's server and its sign-in partner: in-process and plain. Runs and tests
// fill it; the game's code reads and posts through it.
using System.Collections.Generic;

public static class GameServer
{
	/// <summary>
	/// The signed-in account: nobody by default.
	/// </summary>
	public static string uid;
	public static PartnerKind partner = PartnerKind.None;

	/// <summary>
	/// The friends of the signed-in account.
	/// </summary>
	public static List<FriendInfo> friends = new List<FriendInfo>();

	/// <summary>
	/// The saved progress JSON of players, by uid.
	/// </summary>
	public static Dictionary<string, string> progress = new Dictionary<string, string>();

	/// <summary>
	/// The statistics records received, as JSON.
	/// </summary>
	public static List<string> statistics = new List<string>();
}
