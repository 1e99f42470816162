/*
 * Toggles a set of GameObjects by index and records which one is active, with -1 meaning none.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ObjectEnabler : MonoBehaviour
{
	[FormerlySerializedAs("particlesObjects")]
	public GameObject[] objectsToToggle;

	[HideInInspector]
	public int currentActiveIndex = -1;

	public void ActivateIndex(int index, bool deactivateOthers)
	{
		if (deactivateOthers)
		{
			// With an out-of-range index every object is turned off, and currentActiveIndex ends
			// at -1 because no slot matches the exception.
			DeactivateAllObject(index);
		}
		if (index >= 0 && index < objectsToToggle.Length)
		{
			objectsToToggle[index].SetActiveSafe(true);
			currentActiveIndex = index;
		}
	}

	/// <summary>
	/// The default -999 matches no slot, so every object is turned off.
	/// </summary>
	public void DeactivateAllObject(int exceptIndex = -999)
	{
		currentActiveIndex = -1;
		for (int i = 0; i < objectsToToggle.Length; i++)
		{
			if (i != exceptIndex)
			{
				objectsToToggle[i].SetActiveSafe(false);
			}
			else
			{
				// The excepted object is not touched, only recorded as active, even if it is
				// inactive.
				currentActiveIndex = i;
			}
		}
	}
}
