using System.Collections.Generic;
using Steamworks;
using UnityEngine;

/// <summary>
/// Places blocks on the raft and removes them; a removal or a change of health reaches the other players.
/// </summary>
public static class BlockCreator
{
	private static readonly List<Block> placedBlocks = new List<Block>();

	public static List<Block> GetPlacedBlocks()
	{
		placedBlocks.RemoveAll(block => block == null);
		return placedBlocks;
	}

	public static Block CreateBlock(Item_Base item, Vector3 localPosition)
	{
		GameObject gameObject = new GameObject(item.UniqueName);
		gameObject.SetActive(false);
		gameObject.layer = LayerMask.NameToLayer("Block");
		gameObject.transform.SetParent(ComponentManager<Raft>.Value.transform, false);
		gameObject.transform.localPosition = localPosition;
		gameObject.AddComponent<Collider>();
		Block block = gameObject.AddComponent<Block>();
		gameObject.SetActive(true);
		placedBlocks.Add(block);
		return block;
	}

	// The block leaves the placed list once destroyed. A removal that came from the network, with no
	// player, is not sent on again.
	public static void RemoveBlock(Block block, Network_Player player)
	{
		if (player != null)
		{
			Send(new Message_NetworkBehaviour_ID(Messages.RemoveBlock, ComponentManager<Raft_Network>.Value.NetworkIDManager, block.ObjectIndex));
		}
		Object.Destroy(block.gameObject);
	}

	public static void UpdateHealthNetwork(Block block)
	{
		Send(new Message_BlockHealth(Messages.BlockHealth, ComponentManager<Raft_Network>.Value.NetworkIDManager, block.ObjectIndex, block.Health));
	}

	private static void Send(Message_NetworkBehaviour_ID message)
	{
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		if (Raft_Network.IsHost)
		{
			network.RPC(message, Target.Other, EP2PSend.k_EP2PSendReliable);
		}
		else
		{
			network.SendP2P(network.HostID, message, EP2PSend.k_EP2PSendReliable);
		}
	}
}
