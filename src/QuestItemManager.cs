/*
 * Static methods act on the registered instance's list, which holds one entry per quest item type,
 * created at zero on first add. Every change goes through the host: a client's
 * AddQuestItemsNetworked sends its items to the host, whose Deserialize feeds each one back
 * through the same method, applies it and broadcasts the whole list. Clients then replace their
 * list with that copy.
 */
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

/// <summary>
/// The quest items the players share, counted by type; the host's counts are sent to the others.
/// </summary>
public class QuestItemManager : MonoBehaviour_ID_Network
{
	private readonly List<QuestItem> questItems = new List<QuestItem>();

	private static QuestItemManager Instance => ComponentManager<QuestItemManager>.Value;

	protected override void Awake()
	{
		base.Awake();
		ComponentManager<QuestItemManager>.Value = this;
	}

	public static bool HasQuestItem(QuestItemType type, int amount)
	{
		// With no entry of the type the answer is false, even for an amount of zero.
		QuestItem questItem = Instance.questItems.Find(q => q.item.questItemType == type);
		return questItem != null && questItem.amount >= amount;
	}

	public static void AddQuestItem(QuestItemType type, int amount, bool sendToast)
	{
		QuestItem questItem = Instance.questItems.Find(q => q.item.questItemType == type);
		if (questItem == null)
		{
			questItem = new QuestItem(GetSOQuestItemFromType(type), 0);
			Instance.questItems.Add(questItem);
		}
		// The clamp keeps the count from going below zero on a negative amount; e.g. 3 plus -5
		// stores 0.
		questItem.amount = Mathf.Clamp(questItem.amount + amount, 0, int.MaxValue);
	}

	public static SO_QuestItem GetSOQuestItemFromType(QuestItemType type)
	{
		// Loads every asset under Resources/QuestItems on each call and returns the first of the
		// type, or null if there is none.
		return System.Array.Find(Resources.LoadAll<SO_QuestItem>("QuestItems"), item => item.questItemType == type);
	}

	public static void LogAllQuestItems()
	{
		foreach (QuestItem questItem in Instance.questItems)
		{
			Debug.Log(questItem.item.questItemType + ": " + questItem.amount);
		}
	}

	public static void ClearAllQuestItems()
	{
		Instance.questItems.Clear();
	}

	// The host adds the items and tells the others; a client asks the host to.
	public void AddQuestItemsNetworked(bool sendToast, QuestItem questItem)
	{
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		if (Raft_Network.IsHost)
		{
			AddQuestItem(questItem.item.questItemType, questItem.amount, sendToast);
			SendModifiedQuestItemsMessage();
		}
		else
		{
			// A client changes nothing locally; its list updates when the host broadcasts the
			// result.
			network.SendP2P(network.HostID, new Message_QuestItems(Messages.QuestItems, network.NetworkIDManager, ObjectIndex, new QuestItem[1] { questItem }), EP2PSend.k_EP2PSendReliable);
		}
	}

	public void SendModifiedQuestItemsMessage()
	{
		// Sends the full list rather than the change, so receivers can overwrite theirs.
		ComponentManager<Raft_Network>.Value.RPC(new Message_QuestItems(Messages.QuestItems, ComponentManager<Raft_Network>.Value.NetworkIDManager, ObjectIndex, questItems.ToArray()), Target.Other, EP2PSend.k_EP2PSendReliable);
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		// On the host an incoming list is a client's request: each item is added as a delta, and
		// the list is broadcast once per item.
		if (msg.Type == Messages.QuestItems && Raft_Network.IsHost)
		{
			foreach (QuestItem questItem in (msg as Message_QuestItems).questItems)
			{
				AddQuestItemsNetworked(true, questItem);
			}
			// False stops Raft_Network relaying the raw request, since the host has already sent
			// its own list.
			return false;
		}
		if (msg.Type == Messages.QuestItems)
		{
			// On a client the host's list replaces the local one, with each entry built as a new
			// object.
			questItems.Clear();
			foreach (QuestItem questItem in (msg as Message_QuestItems).questItems)
			{
				questItems.Add(new QuestItem(questItem.item, questItem.amount));
			}
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}
}
