using System.Collections.Generic;
using Steamworks;

/// <summary>
/// The chat window: the lines shown, and the chat lines that arrive from the other players.
/// </summary>
public class ChatTextFieldController : MonoBehaviour_ID_Network
{
	public readonly List<string> messages = new List<string>();

	protected override void Awake()
	{
		base.Awake();
		ComponentManager<ChatTextFieldController>.Value = this;
	}

	public void AddUITextMessage(string message, CSteamID steamID)
	{
		messages.Add(message);
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.ChatMessage)
		{
			ChatManager.RecieveChatMessage((msg as Message_ChatMessage).message, remoteID);
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}
}
