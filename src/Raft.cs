/*
 * Registers the raft as the global instance and finds its block collision consolidator among its
 * children, inactive ones included.
 */
using UnityEngine;

public class Raft : MonoBehaviour
{
	// The way the current carries the raft.
	public static Vector3 direction = Vector3.forward;

	public int AnchorCount;

	public BlockCollisionConsolidator blockCollisionConsolidator;

	private void Awake()
	{
		ComponentManager<Raft>.Value = this;
		blockCollisionConsolidator = GetComponentInChildren<BlockCollisionConsolidator>(true);
	}
}
