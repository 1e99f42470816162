/*
 * Network message for one quest-event interaction: a state index, a success flag and an
 * inventory-requirement flag, added to the base object ID and Steam ID fields.
 */
using System;
using Steamworks;

[Serializable]
public class Message_QuestEventInteract : Message_NetworkBehaviour_ID_SteamID
{
	public int interactIndex;

	public bool interactSuccess;

	public bool hasInventoryRequirement;

	public Message_QuestEventInteract(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, int p_interactIndex, bool p_interactSuccess, bool p_hasInventoryRequirement, ulong steamID)
		: base(type, behaviour, networkID_ObjectIndex, steamID)
	{
		interactIndex = p_interactIndex;
		interactSuccess = p_interactSuccess;
		hasInventoryRequirement = p_hasInventoryRequirement;
	}
}
