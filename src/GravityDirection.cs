/// <summary>
/// Four directions: down, up, left and right.
/// </summary>
public enum GravityDirection
{
	Down,
	Up,
	Left,
	Right
}
