/// <summary>
/// Base of saved progress that the setup creates and deserializes; Progress extends it.
/// </summary>
public abstract class ProgressAbstract
{
}
