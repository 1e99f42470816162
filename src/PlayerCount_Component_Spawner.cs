/*
 * Lets only the spawner list that matches the current player-count range spawn. The host turns off
 * all three lists, then turns on the one whose interval matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerCount_Component_Spawner : PlayerCount_Component
{
	public LandmarkEntityCollection spawnerCollection;

	public List<LandmarkEntitySpawner> spawner_lowRange;

	public List<LandmarkEntitySpawner> spawner_mediumRange;

	public List<LandmarkEntitySpawner> spawner_highRange;

	protected override void RangeUpdated(Interval_Int newRange)
	{
		base.RangeUpdated(newRange);
		// Clients only record the range; spawner flags are changed only on the host.
		if (!Raft_Network.IsHost)
		{
			return;
		}
		// Clearing all lists first ensures a range change leaves no earlier list still enabled.
		SetSpawnersCanSpawn(spawner_lowRange, value: false);
		SetSpawnersCanSpawn(spawner_mediumRange, value: false);
		SetSpawnersCanSpawn(spawner_highRange, value: false);
		if (newRange == playerRange.lowRange)
		{
			SetSpawnersCanSpawn(spawner_lowRange, value: true);
		}
		else if (newRange == playerRange.mediumRange)
		{
			SetSpawnersCanSpawn(spawner_mediumRange, value: true);
		}
		else if (newRange == playerRange.highRange)
		{
			SetSpawnersCanSpawn(spawner_highRange, value: true);
		}
	}

	private void SetSpawnersCanSpawn(List<LandmarkEntitySpawner> spawners, bool value)
	{
		foreach (LandmarkEntitySpawner spawner in spawners)
		{
			// Null entries in the lists are skipped.
			if (spawner != null)
			{
				spawner.ShouldSpawn = value;
			}
		}
	}
}
