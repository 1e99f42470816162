using UnityEngine;

/// <summary>
/// A place in the scene that can be found by its type, e.g. for teleporting to it.
/// </summary>
public class ObjectOfInterest : MonoBehaviour
{
	public ObjectOfInterestType type;

	private void Awake()
	{
		ObjectManager.objectsOfInterest[type] = transform;
	}

	private void OnDestroy()
	{
		ObjectManager.objectsOfInterest.Remove(type);
	}
}
