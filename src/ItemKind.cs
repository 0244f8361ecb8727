/// <summary>
/// Kinds that ColorCandy.GetKind returns; its only member is Normal.
/// </summary>
public enum ItemKind
{
	Normal
}
