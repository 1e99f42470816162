/*
 * Global lookup from object-of-interest type to its transform; asking for an absent type returns
 * null instead of throwing.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ObjectManager
{
	public static readonly Dictionary<ObjectOfInterestType, Transform> objectsOfInterest = new Dictionary<ObjectOfInterestType, Transform>();

	public static Transform GetObjectOfInterest(ObjectOfInterestType type)
	{
		objectsOfInterest.TryGetValue(type, out Transform transform);
		return transform;
	}
}
