/// <summary>
/// Send channels for messages; Channel_Game is the only one and the default.
/// </summary>
public enum NetworkChannel
{
	Channel_Game
}
