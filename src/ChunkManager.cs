using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The points of the world where landmarks stand; a landmark point gets its landmark at once.
/// World generation itself is not part of this program.
/// </summary>
public class ChunkManager : MonoBehaviour
{
	[SerializeField]
	private float chunkPointRadius = 50f;

	public readonly List<ChunkPoint> chunkPoints = new List<ChunkPoint>();

	private void Awake()
	{
		ComponentManager<ChunkManager>.Value = this;
	}

	public void AddChunkPointCheat(ChunkPointType type, Vector3 position)
	{
		Landmark landmark = new GameObject(type.ToString()).AddComponent<Landmark>();
		landmark.transform.position = position;
		chunkPoints.Add(new ChunkPoint { type = type, worldPosition = position, landmark = landmark });
	}

	public void ClearChunkPoints(ChunkPointType type)
	{
		foreach (ChunkPoint chunkPoint in chunkPoints.FindAll(point => point.type == type))
		{
			Destroy(chunkPoint.landmark.gameObject);
			chunkPoints.Remove(chunkPoint);
		}
	}

	public void ClearAllChunkPoints()
	{
		foreach (ChunkPointType type in System.Enum.GetValues(typeof(ChunkPointType)))
		{
			ClearChunkPoints(type);
		}
	}

	public bool IsNearChunkPoint(Vector3 position)
	{
		return chunkPoints.Exists(point => point.worldPosition.DistanceXZ(position) < chunkPointRadius);
	}
}
