/*
 * Tracks whether a player's hazmat suit is worn and keeps the players in step. A local equip or
 * unequip sets the flag and sends it to the others. A received message only sets the flag and is
 * not sent on.
 */
using Steamworks;

public class HazmatSuit : MonoBehaviour_ID_Network
{
	public bool IsEquipped { get; private set; }

	public void EquipNetworked()
	{
		Send(Messages.HazmatSuitEquip);
	}

	public void UnEquipNetworked()
	{
		Send(Messages.HazmatSuitUnEquip);
	}

	/// <summary>
	/// Sends to every other player, whether this machine is the host or not.
	/// </summary>
	private void Send(Messages type)
	{
		// The flag follows the message type, so only HazmatSuitEquip leaves it true.
		IsEquipped = type == Messages.HazmatSuitEquip;
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		network.RPC(new Message_NetworkBehaviour_ID(type, network.NetworkIDManager, ObjectIndex), Target.Other, EP2PSend.k_EP2PSendReliable);
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.HazmatSuitEquip || msg.Type == Messages.HazmatSuitUnEquip)
		{
			IsEquipped = msg.Type == Messages.HazmatSuitEquip;
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}
}
