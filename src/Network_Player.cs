using Steamworks;
using UnityEngine;

public class Network_Player : MonoBehaviour
{
	public CSteamID steamID;

	private Raft_Network network;

	public PlayerInventory Inventory { get; private set; }

	public bool IsLocalPlayer => network != null && steamID == network.LocalSteamID;

	// Every player joins the network's users; the local one is also the player that managers find.
	private void Awake()
	{
		network = ComponentManager<Raft_Network>.Value;
		Inventory = GetComponentInChildren<PlayerInventory>(true);
		if (network != null)
		{
			network.remoteUsers[steamID] = this;
		}
		if (IsLocalPlayer)
		{
			ComponentManager<Network_Player>.Value = this;
			ComponentManager<PlayerInventory>.Value = Inventory;
		}
	}

	private void OnDestroy()
	{
		if (network != null && network.GetPlayerFromID(steamID) == this)
		{
			network.remoteUsers.Remove(steamID);
		}
	}
}
