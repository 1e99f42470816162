using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The playable characters and which of them are unlocked.
/// </summary>
public static class CharacterManager
{
	private static readonly HashSet<int> unlockedIndexes = new HashSet<int>();

	private static SO_Character[] Characters => Resources.LoadAll<SO_Character>("Characters");

	public static SO_Character GetCharacterFromIndex(int index)
	{
		return index >= 0 && index < Characters.Length ? Characters[index] : null;
	}

	// True when the character was locked and now is not.
	public static bool UnlockCharacterByIndex(int index)
	{
		return GetCharacterFromIndex(index) != null && unlockedIndexes.Add(index);
	}

	public static void UnlockAllCharacters()
	{
		for (int i = 0; i < Characters.Length; i++)
		{
			unlockedIndexes.Add(i);
		}
	}

	public static bool ResetCharacterUnlock(int index)
	{
		return unlockedIndexes.Remove(index);
	}

	public static void ResetAllCharacterUnlocks()
	{
		unlockedIndexes.Clear();
	}
}
