/*
 * A spawner with a spawn switch that starts on.
 */
using UnityEngine;

public class LandmarkEntitySpawner : MonoBehaviour
{
	public bool ShouldSpawn { get; set; } = true;
}
