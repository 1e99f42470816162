using System;
using UnityEngine;

/// <summary>
/// Keeps a world event from starting before the game has been played for a while.
/// </summary>
[Serializable]
public class Restriction
{
	public float minimumTimePlayed;

	public bool IsRestricted(WorldEvent worldEvent)
	{
		bool restricted = GameManager.TimePlayed < minimumTimePlayed;
		if (restricted)
		{
			Debug.Log(worldEvent.eventData.worldEventType + " is restricted until " + minimumTimePlayed + " seconds played");
		}
		return restricted;
	}
}
