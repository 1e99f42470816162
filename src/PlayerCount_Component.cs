/*
 * Picks which of three player-count intervals applies and passes it to an overridable RangeUpdated
 * hook. It rechecks at Start, on each disconnect and on each player initialization.
 */
using System;
using Steamworks;
using UnityEngine;

public class PlayerCount_Component : MonoBehaviour
{
	[Serializable]
	public class PlayerRange
	{
		public Interval_Int lowRange;

		public Interval_Int mediumRange;

		public Interval_Int highRange;
	}

	public PlayerRange playerRange;

	protected Interval_Int currentRange;

	/// <summary>
	/// Static, so every instance shares one cached network reference.
	/// </summary>
	private static Raft_Network network;

	private void Start()
	{
		if (network == null)
		{
			network = ComponentManager<Raft_Network>.Value;
		}
		// The two public overloads exist only to match each event's signature, and both forward to
		// the parameterless check.
		Raft_Network.OnDisconnectEvent += UpdateRange;
		Raft_Network.OnPlayerInitialized += UpdateRange;
		UpdateRange();
	}

	public void UpdateRange(Network_Player player)
	{
		UpdateRange();
	}

	public void UpdateRange(CSteamID steamID, DisconnectReason disconnectReason)
	{
		UpdateRange();
	}

	protected virtual void RangeUpdated(Interval_Int newRange)
	{
		currentRange = newRange;
	}

	private void UpdateRange()
	{
		int playerCount = network.PlayerCount;
		// High is checked first, then medium, and any count outside both falls to low. For
		// example, with medium 3–5 and high 6–8, a count of 9 gives low.
		if (playerRange.highRange.IsInsideOfIntervalInclusive(playerCount))
		{
			RangeUpdated(playerRange.highRange);
		}
		else if (playerRange.mediumRange.IsInsideOfIntervalInclusive(playerCount))
		{
			RangeUpdated(playerRange.mediumRange);
		}
		else
		{
			RangeUpdated(playerRange.lowRange);
		}
	}
}
