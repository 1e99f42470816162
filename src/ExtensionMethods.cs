using System.Collections.Generic;
using FMODUnity;
using UnityEngine;

public static class ExtensionMethods
{
	public static void SetActiveSafe(this GameObject gameObject, bool active)
	{
		if (gameObject != null && gameObject.activeSelf != active)
		{
			gameObject.SetActive(active);
		}
	}

	public static void SetParentSafe(this Transform transform, Transform parent)
	{
		if (transform != null && transform.parent != parent)
		{
			transform.SetParent(parent);
		}
	}

	public static bool ContainsItems<T>(this ICollection<T> collection)
	{
		return collection != null && collection.Count > 0;
	}

	public static void PlaySafe(this StudioEventEmitter emitter)
	{
		if (emitter != null && emitter.isActiveAndEnabled)
		{
			emitter.Play();
		}
	}
}
