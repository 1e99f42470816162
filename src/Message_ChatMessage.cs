/*
 * A chat line message carrying its text, the chat window's object index and the sender's Steam id.
 */
using System;

[Serializable]
public class Message_ChatMessage : Message_NetworkBehaviour_ID_SteamID
{
	public string message;

	public Message_ChatMessage(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, ulong steamID, string message)
		: base(type, behaviour, networkID_ObjectIndex, steamID)
	{
		this.message = message;
	}
}
