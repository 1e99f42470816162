/*
 * On each call, loads the game mode values asset named after the current mode from the
 * GameModeValues resources folder.
 */
using UnityEngine;

public static class GameModeValueManager
{
	public static string currentGameMode = "Normal";

	public static SO_GameModeValue GetCurrentGameModeValue()
	{
		return Resources.Load<SO_GameModeValue>("GameModeValues/" + currentGameMode);
	}
}
