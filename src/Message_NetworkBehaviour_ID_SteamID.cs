/*
 * Adds the sender's Steam id to an addressed message.
 */
using System;
using Steamworks;

[Serializable]
public class Message_NetworkBehaviour_ID_SteamID : Message_NetworkBehaviour_ID
{
	public ulong steamID;

	/// <summary>
	/// The id travels as a raw ulong and is rebuilt as a CSteamID on each read.
	/// </summary>
	public CSteamID SteamID => new CSteamID(steamID);

	public Message_NetworkBehaviour_ID_SteamID(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, ulong steamID)
		: base(type, behaviour, networkID_ObjectIndex)
	{
		this.steamID = steamID;
	}
}
