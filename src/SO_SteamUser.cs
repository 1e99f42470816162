/*
 * A Steam user asset pairing a numeric id with a user level.
 */
using UnityEngine;

public class SO_SteamUser : ScriptableObject
{
	public enum UserLevel
	{
		NONE,
		DEVELOPER
	}

	public ulong ID;

	public UserLevel userLevel;
}
