/*
 * A world event asset whose event may start only when none of its restrictions holds, each checked
 * against the matching runtime event from WorldEventManager; an empty list allows starting.
 */
using System.Collections.Generic;
using UnityEngine;

public class SO_WorldEvent : ScriptableObject
{
	public enum WorldEventType
	{
		Debris,
		Wildlife
	}

	public WorldEventType worldEventType;

	public List<Restriction> eventStartRestrictions;

	public bool IsEventStartable()
	{
		WorldEvent worldEvent = WorldEventManager.GetWorldEventFromType(worldEventType);
		return !eventStartRestrictions.Exists(restriction => restriction.IsRestricted(worldEvent));
	}
}
