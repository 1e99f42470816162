/*
 * Gives each landmark a rising index from 1 as it wakes, and keeps it in WorldManager's list until
 * it is destroyed.
 */
using UnityEngine;

public class Landmark : MonoBehaviour
{
	private static int lastLandmarkIndex;

	public int uniqueLandmarkIndex;

	private void Awake()
	{
		uniqueLandmarkIndex = ++lastLandmarkIndex;
		WorldManager.AllLandmarks.Add(this);
	}

	private void OnDestroy()
	{
		WorldManager.AllLandmarks.Remove(this);
	}
}
