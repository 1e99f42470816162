/// <summary>
/// Why a player left the session; only leaving is defined.
/// </summary>
public enum DisconnectReason
{
	Left
}
