/*
 * Network-synced quest interaction object. It tracks a bounded state index, checks quest-item and
 * inventory requirements, consumes items on success, and raises OnInteract or OnInteractFail. In
 * SendOnInteractNetwork the host decides success, advances the state and broadcasts the result,
 * while a client forwards its request to the host. Deserialize runs the check on the host, and on
 * clients it applies the host's index before running Interact with the host's result. The collider
 * can be turned off once no further interaction is possible.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

public class QuestEventBase : MonoBehaviour_ID_Network
{
	/// <summary>
	/// One requirement or cost entry; it may name a quest item, an inventory item or both, and both
	/// share one amount.
	/// </summary>
	[Serializable]
	public class InteractRequirementItem
	{
		public Item_Base inventoryItem;

		public SO_QuestItem questItem;

		public int amount;

		public bool IsQuestItem => questItem != null;

		public string GetRequirementText()
		{
			string text = string.Empty;
			if (questItem != null)
			{
				// Each present item gives a line of amount, a space and its name; with both set
				// they are joined by a newline.
				text = text + amount + " " + questItem.DisplayName;
			}
			if (inventoryItem != null)
			{
				if (questItem != null)
				{
					text += "\n";
				}
				text = text + amount + " " + inventoryItem.settings_Inventory.DisplayName;
			}
			return text;
		}
	}

	/// <summary>
	/// Listener arguments are the state index, the atStart flag, the player (which may be null) and
	/// a success flag: true from OnInteract, false from OnInteractFail.
	/// </summary>
	public Action<int, bool, Network_Player, bool> OnInteract;

	public Action<int, bool, Network_Player, bool> OnInteractFail;

	private Raft_Network _network;

	public List<InteractRequirementItem> interactRequirement = new List<InteractRequirementItem>();

	public List<InteractRequirementItem> consumedItemsOnInteract = new List<InteractRequirementItem>();

	[SerializeField]
	private bool turnOfColliderWhenNoInteractionIsAvailable = true;

	public int objectStateMaxIndex = 2;

	public bool isStateIndexLooping = true;

	public int currentObjectStateIndex;

	private QuestItemManager questItemManager;

	protected Raft_Network Network
	{
		get
		{
			if (_network == null)
			{
				_network = ComponentManager<Raft_Network>.Value;
			}
			return _network;
		}
	}

	/// <summary>
	/// Below max this is true; at max it is true only when looping; above max (reachable only by
	/// writing the field directly) it is false. For example, with max 2 and no looping, states 0
	/// and 1 allow interaction and 2 does not.
	/// </summary>
	public bool CanStillBeInteractedWith
	{
		get
		{
			if (CurrentObjectStateIndex >= objectStateMaxIndex)
			{
				if (currentObjectStateIndex == objectStateMaxIndex)
				{
					return isStateIndexLooping;
				}
				return false;
			}
			return true;
		}
	}

	public bool IsAtMaxStateIndex => CurrentObjectStateIndex == objectStateMaxIndex;

	public int CurrentObjectStateIndex
	{
		get
		{
			return currentObjectStateIndex;
		}
		// Negative values become 0. Values above max wrap to 0 when looping or clamp to max
		// otherwise; for example, with max 2 and looping, 3 becomes 0.
		set
		{
			if (value < 0)
			{
				currentObjectStateIndex = 0;
			}
			else if (value > objectStateMaxIndex)
			{
				if (isStateIndexLooping)
				{
					currentObjectStateIndex = 0;
				}
				else
				{
					currentObjectStateIndex = objectStateMaxIndex;
				}
			}
			else
			{
				currentObjectStateIndex = value;
			}
		}
	}

	/// <summary>
	/// Caches both managers; the Network property also fetches lazily for calls that come before
	/// Start.
	/// </summary>
	protected virtual void Start()
	{
		questItemManager = ComponentManager<QuestItemManager>.Value;
		_network = ComponentManager<Raft_Network>.Value;
	}

	/// <summary>
	/// Returns to state 0, re-enables the collider and notifies listeners with a null player.
	/// </summary>
	public virtual void ResetFromCheat()
	{
		CurrentObjectStateIndex = 0;
		Collider collider = GetComponent<Collider>();
		if (collider != null)
		{
			collider.enabled = true;
		}
		SendOnInteractEvent(null);
	}

	public virtual void Interact(Network_Player player, bool successFull)
	{
		if (successFull)
		{
			// Only the host advances the state. On clients, Deserialize has already set the host's
			// index before calling this.
			if (Raft_Network.IsHost)
			{
				CurrentObjectStateIndex++;
			}
			// Runs on every peer: quest items are removed on the host and inventory items from the
			// local player's own inventory.
			ConsumeRequiredItems(player);
		}
		if (successFull)
		{
			SendOnInteractEvent(player);
		}
		else
		{
			SendOnInteractFailEvent(player);
		}
		RefreshColliderState();
	}

	public virtual bool CanPlayerInteract(Network_Player player, bool overwriteInventoryValidation = false)
	{
		if (player == null)
		{
			return false;
		}
		if (!CanStillBeInteractedWith)
		{
			return false;
		}
		// The flag is passed on as hasInventoryValidation; true skips the inventory checks.
		return HasInteractRequirement(player, overwriteInventoryValidation);
	}

	/// <summary>
	/// Quest items are always checked against the shared quest-item store. Inventory items are
	/// checked only when validation is not skipped, and any player who is not local fails such a
	/// check. An empty list passes.
	/// </summary>
	public virtual bool HasInteractRequirement(Network_Player player, bool hasInventoryValidation = false)
	{
		if (interactRequirement.Count > 0)
		{
			foreach (InteractRequirementItem item in interactRequirement)
			{
				if (item.questItem != null && !QuestItemManager.HasQuestItem(item.questItem.questItemType, item.amount))
				{
					return false;
				}
				if (!hasInventoryValidation && item.inventoryItem != null)
				{
					if (player == null)
					{
						return false;
					}
					if (player.IsLocalPlayer)
					{
						if (player.Inventory.GetItemCount(item.inventoryItem) < item.amount)
						{
							return false;
						}
					}
					else if (!player.IsLocalPlayer)
					{
						return false;
					}
				}
			}
			return true;
		}
		return true;
	}

	/// <summary>
	/// Runs the inventory check alone, without quest items.
	/// </summary>
	public virtual bool HasInteractRequirementInventoryOnly(Network_Player player)
	{
		if (interactRequirement.Count > 0)
		{
			foreach (InteractRequirementItem item in interactRequirement)
			{
				if (item.inventoryItem != null)
				{
					if (player == null)
					{
						return false;
					}
					if (player.IsLocalPlayer)
					{
						if (player.Inventory.GetItemCount(item.inventoryItem) < item.amount)
						{
							return false;
						}
					}
					else if (!player.IsLocalPlayer)
					{
						return false;
					}
				}
			}
			return true;
		}
		return true;
	}

	public void SendOnInteractEvent(Network_Player p_player, bool atStart = false)
	{
		OnInteract?.Invoke(CurrentObjectStateIndex, atStart, p_player, true);
	}

	public void SendOnInteractFailEvent(Network_Player p_player, bool atStart = false)
	{
		OnInteractFail?.Invoke(CurrentObjectStateIndex, atStart, p_player, false);
	}

	public void RestoreObjectStateIndex(int objectStateIndex)
	{
		// Replays each state from 1 up to the target with atStart true, so listeners can rebuild
		// the state step by step. For example, target 2 fires events with index 1 and then 2.
		// Target 0 fires none.
		CurrentObjectStateIndex = 0;
		for (int i = 1; i <= objectStateIndex; i++)
		{
			CurrentObjectStateIndex = i;
			SendOnInteractEvent(null, atStart: true);
		}
		CurrentObjectStateIndex = objectStateIndex;
		RefreshColliderState();
	}

	public void SetNewObjectStateIndex(int newObjectStateIndex)
	{
		// Jumps directly to the new state with a single event, unlike RestoreObjectStateIndex.
		CurrentObjectStateIndex = newObjectStateIndex;
		SendOnInteractEvent(null);
		RefreshColliderState();
	}

	protected virtual void ConsumeRequiredItems(Network_Player player)
	{
		// Quest items are subtracted only on the host, and the change is sent out once after the
		// loop.
		if (Raft_Network.IsHost && consumedItemsOnInteract.ContainsItems())
		{
			foreach (InteractRequirementItem item in consumedItemsOnInteract)
			{
				if (item.questItem != null)
				{
					QuestItemManager.AddQuestItem(item.questItem.questItemType, -item.amount, sendToast: false);
				}
			}
			questItemManager.SendModifiedQuestItemsMessage();
		}
		if (!consumedItemsOnInteract.ContainsItems())
		{
			return;
		}
		foreach (InteractRequirementItem item in consumedItemsOnInteract)
		{
			// Each peer removes inventory items only when the interacting player is its own local
			// player.
			if (item.inventoryItem != null && player != null && player.IsLocalPlayer)
			{
				player.Inventory.RemoveItem(item.inventoryItem.UniqueName, item.amount);
			}
		}
	}

	public virtual void SendOnInteractNetwork(Network_Player interactingPlayer, bool forceSuccess = false)
	{
		// A null player is sent with Steam ID 0.
		ulong steamID = (interactingPlayer == null) ? 0 : interactingPlayer.steamID.m_SteamID;
		// The sender's own inventory result travels as hasInventoryRequirement. The host passes it
		// as the skip flag, so a client that passed locally is not rechecked against an inventory
		// the host treats as non-local.
		bool hasInventoryRequirement = HasInteractRequirementInventoryOnly(interactingPlayer);
		Message_QuestEventInteract message = new Message_QuestEventInteract(Messages.QuestEventInteract, Network.NetworkIDManager, ObjectIndex, CurrentObjectStateIndex, forceSuccess, hasInventoryRequirement, steamID);
		if (Raft_Network.IsHost)
		{
			message.interactSuccess = forceSuccess;
			if (!forceSuccess)
			{
				message.interactSuccess = CanPlayerInteract(interactingPlayer, hasInventoryRequirement);
			}
			// Forced success skips all checks; otherwise CanPlayerInteract decides. The index sent
			// is the one after Interact.
			Interact(interactingPlayer, message.interactSuccess);
			message.interactIndex = CurrentObjectStateIndex;
		}
		if (Raft_Network.IsHost)
		{
			Network.RPC(message, Target.Other, EP2PSend.k_EP2PSendReliable);
		}
		else
		{
			// A client does not change its state here; it only sends the request to the host.
			Network.SendP2P(Network.HostID, message, EP2PSend.k_EP2PSendReliable);
		}
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.QuestEventInteract)
		{
			Message_QuestEventInteract message = msg as Message_QuestEventInteract;
			if (Raft_Network.IsHost)
			{
				Network_Player player = Network.GetPlayerFromID(message.SteamID);
				// A message that names a player other than its sender is dropped. A null player
				// passes this test and then fails CanPlayerInteract.
				if (player != null && player.steamID.m_SteamID != remoteID.m_SteamID)
				{
					return false;
				}
				bool success = CanPlayerInteract(player, message.hasInventoryRequirement);
				Interact(player, success);
				// The message is updated with the host's outcome before returning true.
				message.interactIndex = CurrentObjectStateIndex;
				message.interactSuccess = success;
				return true;
			}
			// The host's index is set first, and this peer's Interact then runs with the host's
			// result; it does not increment here.
			CurrentObjectStateIndex = message.interactIndex;
			Interact(Network.GetPlayerFromID(message.SteamID), message.interactSuccess);
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}

	private void RefreshColliderState()
	{
		if (turnOfColliderWhenNoInteractionIsAvailable)
		{
			Collider collider = GetComponent<Collider>();
			if (collider != null)
			{
				// The collider follows CanStillBeInteractedWith, so an object at its final
				// non-looping state stops receiving hits.
				collider.enabled = CanStillBeInteractedWith;
			}
		}
	}

	/// <summary>
	/// In edit mode these three methods only log. During play they run the networked path for the
	/// local player, the networked path with no player (which the host's check rejects), or
	/// Interact directly with success.
	/// </summary>
	private void OdinButton_InteractPlayer()
	{
		if (Application.isEditor && !Application.isPlaying)
		{
			Debug.Log("Can't interact: Game needs to be running");
		}
		else
		{
			SendOnInteractNetwork(Network.GetLocalPlayer());
		}
	}

	private void OdinButton_Interact()
	{
		if (Application.isEditor && !Application.isPlaying)
		{
			Debug.Log("Can't interact: Game needs to be running");
		}
		else
		{
			SendOnInteractNetwork(null);
		}
	}

	private void OdinButton_InteractSinglePlayer()
	{
		if (Application.isEditor && !Application.isPlaying)
		{
			Debug.Log("Can't interact: Game needs to be running");
		}
		else
		{
			Interact(null, successFull: true);
		}
	}
}
