/*
 * A landmark point of the world: its kind, its position and its landmark object.
 */
using UnityEngine;

public class ChunkPoint
{
	public ChunkPointType type;

	public Vector3 worldPosition;

	public Landmark landmark;
}
