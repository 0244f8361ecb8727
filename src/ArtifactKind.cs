/// <summary>
/// Artifact kinds, which Progress reads by name from its JSON artifacts list.
/// </summary>
public enum ArtifactKind
{
	UnlockerRuby
}
