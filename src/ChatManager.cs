using Steamworks;

/// <summary>
/// Chat lines typed here or arriving from the others. A line starting with the command delimiter is a
/// cheat command of the player who typed it, one starting with the terminal delimiter a terminal
/// command of this machine; every other line is shown. Lines typed here, commands too, go to the others.
/// </summary>
public static class ChatManager
{
	public const string CommandDelimiter = "/";

	public const string TerminalDelimiter = "!";

	private static CSteamID LocalSteamID => ComponentManager<Raft_Network>.Value.LocalSteamID;

	public static void SendChatInput(string text)
	{
		if (text.StartsWith(TerminalDelimiter))
		{
			Cheat.HandleTerminalCommand(text, TerminalDelimiter, LocalSteamID);
			return;
		}
		if (text.StartsWith(CommandDelimiter))
		{
			Cheat.HandleCheatCode(text, CommandDelimiter, LocalSteamID);
		}
		else
		{
			LocalDebugChatMessage(text);
		}
		Send(text);
	}

	public static void RecieveChatMessage(string text, CSteamID steamID)
	{
		ComponentManager<ChatTextFieldController>.Value.AddUITextMessage(text, steamID);
		if (text.StartsWith(CommandDelimiter))
		{
			Cheat.HandleCheatCode(text, CommandDelimiter, steamID);
		}
	}

	public static void SendDebugChatMessage(string message)
	{
		LocalDebugChatMessage(message);
		Send(message);
	}

	public static void LocalDebugChatMessage(string message)
	{
		ComponentManager<ChatTextFieldController>.Value.AddUITextMessage(message, LocalSteamID);
	}

	private static void Send(string text)
	{
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		ChatTextFieldController chat = ComponentManager<ChatTextFieldController>.Value;
		network.RPC(new Message_ChatMessage(Messages.ChatMessage, network.NetworkIDManager, chat.ObjectIndex, LocalSteamID.m_SteamID, text), Target.Other, EP2PSend.k_EP2PSendReliable);
	}
}
