using UnityEngine;

public class WorldShiftManager : MonoBehaviour
{
	// Moves the whole world so that the raft stands at the center again.
	public void ResetToCenter()
	{
		Raft raft = ComponentManager<Raft>.Value;
		Vector3 shift = new Vector3(raft.transform.position.x, 0f, raft.transform.position.z);
		foreach (Transform transform in FindObjectsOfType<Transform>())
		{
			if (transform.parent == null)
			{
				transform.position -= shift;
			}
		}
	}
}
