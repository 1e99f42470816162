/*
 * Extensions that skip null targets and changes already in effect. They also give distance on the
 * ground plane, a test for standing under the raft, and a counter step that wraps around.
 */
using System.Collections.Generic;
using FMODUnity;
using UnityEngine;

public static class ExtensionMethods
{
	public static void SetActiveSafe(this GameObject gameObject, bool active)
	{
		// SetActive is called only on a change, so an object already in the wanted state is left
		// untouched.
		if (gameObject != null && gameObject.activeSelf != active)
		{
			gameObject.SetActive(active);
		}
	}

	public static void SetParentSafe(this Transform transform, Transform parent)
	{
		if (transform != null && transform.parent != parent)
		{
			// SetParent with one argument keeps the world position and changes the local values to
			// match.
			transform.SetParent(parent);
		}
	}

	public static bool ContainsItems<T>(this ICollection<T> collection)
	{
		return collection != null && collection.Count > 0;
	}

	public static void PlaySafe(this StudioEventEmitter emitter)
	{
		// Plays only when the emitter exists and is active and enabled.
		if (emitter != null && emitter.isActiveAndEnabled)
		{
			emitter.Play();
		}
	}

	public static bool IsNullOrEmpty(this string value)
	{
		return string.IsNullOrEmpty(value);
	}

	public static float DistanceXZ(this Vector3 a, Vector3 b)
	{
		// Heights are dropped: (0,5,0) and (3,0,4) come out 5 apart.
		return Vector3.Distance(new Vector3(a.x, 0f, a.z), new Vector3(b.x, 0f, b.z));
	}

	public static bool ParentedToRaft(this Transform transform)
	{
		// True when this transform or any of its parents holds a Raft.
		return transform.GetComponentInParent<Raft>() != null;
	}

	// Steps the value, wrapping past max to min and below min to max.
	public static void IncrementCycle(ref int value, int increment, int min, int max)
	{
		value += increment;
		// Wrapping jumps to the opposite end and drops the overshoot: value 3 with increment 2 in
		// the range 0 to 4 gives 0, not 1.
		if (value > max)
		{
			value = min;
		}
		else if (value < min)
		{
			value = max;
		}
	}
}
