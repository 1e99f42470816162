using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Singleton { get; private set; }

	public static float TimePlayed { get; private set; }

	// Players standing on the raft move with this pivot.
	public Transform lockedPivot;

	private void Awake()
	{
		Singleton = this;
		TimePlayed = 0f;
	}

	private void Update()
	{
		Time.timeScale = Cheat.TargetTimeScale;
		TimePlayed += Time.deltaTime;
	}
}
