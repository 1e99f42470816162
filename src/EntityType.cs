/// <summary>
/// Kinds of entity; only the player is defined.
/// </summary>
public enum EntityType
{
	Player
}
