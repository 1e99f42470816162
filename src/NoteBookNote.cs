/*
 * A note asset; its noteIndex is the number the notebook unlocks and syncs.
 */
using UnityEngine;

public class NoteBookNote : ScriptableObject
{
	public int noteIndex;
}
