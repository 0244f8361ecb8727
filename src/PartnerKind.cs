/// <summary>
/// Sign-in partners; GameServer.partner starts at None.
/// </summary>
public enum PartnerKind
{
	None,
	Facebook
}
