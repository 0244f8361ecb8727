using System.Collections.Generic;

/// <summary>
/// The signed-in account's friends.
/// </summary>
public static class Friends
{
	public static int GetFriendsCount()
	{
		return GameServer.friends.Count;
	}

	public static List<FriendInfo> GetFriends()
	{
		return new List<FriendInfo>(GameServer.friends);
	}
}
