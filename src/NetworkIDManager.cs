/*
 * Registers network behaviours under numeric object indices so that incoming messages can be
 * routed to them by index. A caller passing index zero is given a fresh index, and removal drops
 * an entry only while it still maps to that behaviour.
 */
using System.Collections.Generic;

public class NetworkIDManager : MonoBehaviour_Network
{
	private readonly Dictionary<uint, MonoBehaviour_ID_Network> behaviours = new Dictionary<uint, MonoBehaviour_ID_Network>();

	private uint lastObjectIndex;

	// A behaviour without an index of its own gets the next free one.
	public uint AddNetworkID(MonoBehaviour_ID_Network behaviour, uint objectIndex)
	{
		if (objectIndex == 0)
		{
			// Zero means unassigned, and the pre-increment skips it; e.g. with 1 and 2 taken and
			// lastObjectIndex at 0, the loop tries 1, then 2, and settles on 3.
			while (behaviours.ContainsKey(++lastObjectIndex))
			{
			}
			objectIndex = lastObjectIndex;
		}
		behaviours[objectIndex] = behaviour;
		return objectIndex;
	}

	public void RemoveNetworkID(MonoBehaviour_ID_Network behaviour)
	{
		// The identity check keeps a newer behaviour that took over the same index from being
		// removed.
		if (behaviours.TryGetValue(behaviour.ObjectIndex, out MonoBehaviour_ID_Network registered) && registered == behaviour)
		{
			behaviours.Remove(behaviour.ObjectIndex);
		}
	}

	public MonoBehaviour_ID_Network GetNetworkBehaviour(uint objectIndex)
	{
		behaviours.TryGetValue(objectIndex, out MonoBehaviour_ID_Network behaviour);
		return behaviour;
	}
}
