/*
 * Ties one player object to its Steam id. On Awake it caches the child components that other code
 * reaches through the properties, and enters itself in the network's user table under steamID, so
 * steamID must be set before Awake runs. If that id is the local one, it also publishes itself and
 * its inventory as the global instances. On destroy it drops its table entry.
 */
using Steamworks;
using UnityEngine;

public class Network_Player : MonoBehaviour
{
	public CSteamID steamID;

	public CharacterSettings characterSettings = new CharacterSettings();

	public FlightCamera flightCamera;

	public Transform cameraTransform;

	private Raft_Network network;

	public PlayerInventory Inventory { get; private set; }

	public Player PlayerScript { get; private set; }

	public PersonController PersonController { get; private set; }

	public HazmatSuit HazmatSuit { get; private set; }

	public PlayerStats Stats { get; private set; }

	public PlayerPickup PickupScript { get; private set; }

	public Transform CameraTransform => cameraTransform;

	public Vector3 FeetPosition => base.transform.position;

	/// <summary>
	/// False whenever no network instance was found at Awake.
	/// </summary>
	public bool IsLocalPlayer => network != null && steamID == network.LocalSteamID;

	// Every player joins the network's users; the local one is also the player that managers find.
	private void Awake()
	{
		network = ComponentManager<Raft_Network>.Value;
		Inventory = GetComponentInChildren<PlayerInventory>(true);
		PlayerScript = GetComponentInChildren<Player>(true);
		PersonController = GetComponentInChildren<PersonController>(true);
		HazmatSuit = GetComponentInChildren<HazmatSuit>(true);
		Stats = GetComponentInChildren<PlayerStats>(true);
		PickupScript = GetComponentInChildren<PlayerPickup>(true);
		flightCamera = GetComponentInChildren<FlightCamera>(true);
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
		// Removes the entry only while it still points to this object, so a newer player under the
		// same id stays.
		if (network != null && network.GetPlayerFromID(steamID) == this)
		{
			network.remoteUsers.Remove(steamID);
		}
	}
}
