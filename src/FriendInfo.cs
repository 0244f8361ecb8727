using System;

public class FriendInfo
{
	public string uid;
	public string name;
	public string lastName;

	public FriendInfo(string uid, string name, string lastName)
	{
		this.uid = uid;
		this.name = name;
		this.lastName = lastName;
	}

	public string GetFullName()
	{
		return name + " " + lastName;
	}

	/// <summary>
	/// Calls back with the friend's saved progress, or null when the friend has none.
	/// </summary>
	public void GetAdditionalData(Action<Progress, FriendInfo> callback, bool forceReload, bool silent)
	{
		string json;
		Progress progress = null;
		if (GameServer.progress.TryGetValue(uid, out json))
		{
			progress = (Progress)The.setup.DeserializeProgress(json);
		}
		callback(progress, this);
	}
}
