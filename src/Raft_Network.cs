/*
 * At Awake it registers itself and reuses or adds a NetworkIDManager on its object. Each Update
 * first drains Steam session events, spawning a player copy for a join and destroying the leaver's
 * player, then drains P2P packets. A packet reaches a behaviour only if it is an ID message whose
 * index is registered. Players add and remove their own user table entries in Network_Player's
 * Awake and OnDestroy.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

/// <summary>
/// The session: who is host, every player by id, and the messages between peers. Incoming messages go,
/// by their object index, to the behaviour that handles them; what the host accepts it passes on to
/// the other players.
/// </summary>
public class Raft_Network : MonoBehaviour
{
	public static Action<Network_Player> OnPlayerInitialized;

	public static Action<CSteamID, DisconnectReason> OnDisconnectEvent;

	public CSteamID LocalSteamID;

	public CSteamID HostID;

	// A joining player is a copy of this one.
	public Network_Player playerPrefab;

	public Dictionary<CSteamID, Network_Player> remoteUsers = new Dictionary<CSteamID, Network_Player>();

	/// <summary>
	/// False when no network instance is registered.
	/// </summary>
	public static bool IsHost
	{
		get
		{
			Raft_Network network = ComponentManager<Raft_Network>.Value;
			return network != null && network.HostID == network.LocalSteamID;
		}
	}

	public NetworkIDManager NetworkIDManager { get; private set; }

	public int PlayerCount => remoteUsers.Count;

	private void Awake()
	{
		ComponentManager<Raft_Network>.Value = this;
		NetworkIDManager = GetComponent<NetworkIDManager>() ?? base.gameObject.AddComponent<NetworkIDManager>();
	}

	private void Update()
	{
		while (SteamNetworking.ReadSessionEvent(out CSteamID remoteID, out bool joined))
		{
			if (joined)
			{
				Network_Player player = Instantiate(playerPrefab);
				player.steamID = remoteID;
				player.gameObject.SetActive(true);
				OnPlayerInitialized?.Invoke(player);
			}
			else if (remoteUsers.TryGetValue(remoteID, out Network_Player player))
			{
				Destroy(player.gameObject);
				OnDisconnectEvent?.Invoke(remoteID, DisconnectReason.Left);
			}
		}
		while (SteamNetworking.ReadP2PPacket(out object packet, out CSteamID sender))
		{
			if (packet is Message_NetworkBehaviour_ID message)
			{
				MonoBehaviour_ID_Network behaviour = NetworkIDManager.GetNetworkBehaviour(message.ObjectIndex);
				// Deserialize returning true marks the message for relay, and only the host relays
				// it, to every registered user but itself.
				if (behaviour != null && behaviour.Deserialize(message, sender) && IsHost)
				{
					RPC(message, Target.Other, EP2PSend.k_EP2PSendReliable);
				}
			}
		}
	}

	/// <summary>
	/// Sends one copy to each user in the table other than the local id.
	/// </summary>
	public void RPC(Message_NetworkBehaviour message, Target target, EP2PSend sendType, NetworkChannel channel = NetworkChannel.Channel_Game)
	{
		foreach (CSteamID steamID in remoteUsers.Keys)
		{
			if (steamID != LocalSteamID)
			{
				SendP2P(steamID, message, sendType, channel);
			}
		}
	}

	public void SendP2P(CSteamID steamID, Message_NetworkBehaviour message, EP2PSend sendType, NetworkChannel channel = NetworkChannel.Channel_Game)
	{
		SteamNetworking.SendP2PPacket(steamID, message, sendType);
	}

	/// <summary>
	/// Null when the id has no player.
	/// </summary>
	public Network_Player GetPlayerFromID(CSteamID steamID)
	{
		remoteUsers.TryGetValue(steamID, out Network_Player player);
		return player;
	}

	/// <summary>
	/// Linear scan with a case-insensitive ordinal name match; the first match found wins, and null
	/// is returned if there is none.
	/// </summary>
	public Network_Player GetPlayerFromName(string name)
	{
		foreach (Network_Player player in remoteUsers.Values)
		{
			if (player.characterSettings.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				return player;
			}
		}
		return null;
	}

	public Network_Player GetLocalPlayer()
	{
		// Null until the local player has entered itself in the table.
		return GetPlayerFromID(LocalSteamID);
	}
}
