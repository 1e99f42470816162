using UnityEngine;

public static class PoolManager
{
	// A returned object leaves the scene by being deactivated, so it can be taken out again later.
	public static void ReturnObject(GameObject gameObject)
	{
		gameObject.SetActiveSafe(false);
	}
}
