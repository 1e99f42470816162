using Steamworks;
using UnityEngine;

/// <summary>
/// A behaviour that messages reach by its object index, through the network's NetworkIDManager.
/// </summary>
public class MonoBehaviour_ID_Network : MonoBehaviour_Network
{
	[SerializeField]
	private uint objectIndex;

	private NetworkIDManager networkIDManager;

	public uint ObjectIndex => objectIndex;

	protected virtual void Awake()
	{
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		if (network != null)
		{
			networkIDManager = network.NetworkIDManager;
			objectIndex = networkIDManager.AddNetworkID(this, objectIndex);
		}
	}

	protected virtual void OnDestroy()
	{
		if (networkIDManager != null)
		{
			networkIDManager.RemoveNetworkID(this);
		}
	}

	// A message this behaviour does not handle goes on to the rotation components that track it.
	public virtual bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		foreach (RotationComponent rotationComponent in FindObjectsOfType<RotationComponent>())
		{
			if (rotationComponent.targetTrackedNetworkID == this)
			{
				rotationComponent.Deserialize(msg, remoteID);
			}
		}
		return false;
	}
}
