/*
 * Searches every TreasurePoint in the scene by distance on each call, with no cache kept between
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class TreasurePointManager : MonoBehaviour
{
	private void Awake()
	{
		ComponentManager<TreasurePointManager>.Value = this;
	}

	public List<TreasurePoint> GetTreasurePointsInAreaTo(Vector3 position, float radius)
	{
		return new List<TreasurePoint>(FindObjectsOfType<TreasurePoint>()).FindAll(point => Vector3.Distance(point.transform.position, position) <= radius);
	}

	/// <summary>
	/// The best distance starts at maxDistance, so only points in range qualify, and &lt;= lets a
	/// later point at equal distance replace an earlier one. When none is in range the result is
	/// null and distance stays at maxDistance.
	/// </summary>
	public TreasurePoint GetClosestTreasurePointTo(Vector3 position, float maxDistance, bool a, bool b, out float distance)
	{
		TreasurePoint closest = null;
		distance = maxDistance;
		foreach (TreasurePoint point in GetTreasurePointsInAreaTo(position, maxDistance))
		{
			float pointDistance = Vector3.Distance(point.transform.position, position);
			if (pointDistance <= distance)
			{
				distance = pointDistance;
				closest = point;
			}
		}
		return closest;
	}
}
