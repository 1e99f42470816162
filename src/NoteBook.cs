/*
 * Keeps the set of unlocked note indices and sends each new unlock to the other peers as a
 * NoteUnlocked message. Received unlocks go through the same method with sending off, so they are
 * not echoed back.
 */
using System;
using System.Collections.Generic;
using Steamworks;
using UnityEngine;

/// <summary>
/// The notes the players have found; a note found by one is found by all.
/// </summary>
public class NoteBook : MonoBehaviour_ID_Network
{
	public readonly HashSet<int> unlockedNotes = new HashSet<int>();

	protected override void Awake()
	{
		base.Awake();
		ComponentManager<NoteBook>.Value = this;
	}

	public void UnlockAllNotes()
	{
		foreach (NoteBookNote note in Resources.LoadAll<NoteBookNote>("Notes"))
		{
			UnlockSpecificNoteNetworked(note.noteIndex, true);
		}
	}

	public void UnlockSpecificNoteNetworked(int noteIndex, bool sendToOthers)
	{
		// Stops on an index that no note in Resources/Notes carries, on a note already unlocked
		// (Add returns false), or when the unlock came from the network.
		if (!Array.Exists(Resources.LoadAll<NoteBookNote>("Notes"), note => note.noteIndex == noteIndex) || !unlockedNotes.Add(noteIndex) || !sendToOthers)
		{
			return;
		}
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		network.RPC(new Message_NoteUnlocked(Messages.NoteUnlocked, network.NetworkIDManager, ObjectIndex, noteIndex), Target.Other, EP2PSend.k_EP2PSendReliable);
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.NoteUnlocked)
		{
			UnlockSpecificNoteNetworked((msg as Message_NoteUnlocked).noteIndex, false);
			// Returning false tells Raft_Network not to relay this message further.
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}
}
