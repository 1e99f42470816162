using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts and stops the world's events; what an event does while active is not part of this program.
/// </summary>
public class WorldEventManager : MonoBehaviour
{
	public static List<WorldEvent> worldEvents = new List<WorldEvent>();

	private void Awake()
	{
		ComponentManager<WorldEventManager>.Value = this;
		worldEvents = new List<WorldEvent>();
		foreach (SO_WorldEvent eventData in Resources.LoadAll<SO_WorldEvent>("WorldEvents"))
		{
			worldEvents.Add(new WorldEvent { eventData = eventData });
		}
	}

	public static WorldEvent GetWorldEventFromType(SO_WorldEvent.WorldEventType type)
	{
		return worldEvents.Find(worldEvent => worldEvent.eventData.worldEventType == type);
	}

	public void StartEvent(WorldEvent worldEvent)
	{
		worldEvent.isActive = true;
	}

	public void StopEvent(WorldEvent worldEvent)
	{
		worldEvent.isActive = false;
	}
}
