/// <summary>
/// The account signed in with the sign-in partner.
/// </summary>
public static class Auth
{
	public static PartnerKind GetCurrentPartnerKind()
	{
		return GameServer.partner;
	}

	/// <summary>
	/// Null when nobody is signed in.
	/// </summary>
	public static string GetClientUid()
	{
		return GameServer.uid;
	}

	public static bool IsAuthorized()
	{
		return GameServer.uid != null;
	}
}
