/// <summary>
/// Whom an RPC addresses; Other is the only value.
/// </summary>
public enum Target
{
	Other
}
