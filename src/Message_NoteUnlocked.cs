/*
 * A message addressed by object index that names, by its index, the note to unlock.
 */
using System;

[Serializable]
public class Message_NoteUnlocked : Message_NetworkBehaviour_ID
{
	public int noteIndex;

	public Message_NoteUnlocked(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, int noteIndex)
		: base(type, behaviour, networkID_ObjectIndex)
	{
		this.noteIndex = noteIndex;
	}
}
