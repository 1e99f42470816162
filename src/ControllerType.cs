/// <summary>
/// The kinds of player controller; only ground is defined.
/// </summary>
public enum ControllerType
{
	Ground
}
