/*
 * On the host, while the quest state is 0, counts time and at each random interval plays a pling
 * and sends it to the other peers. The peers play the same sound when it arrives.
 */
using FMODUnity;
using Steamworks;
using UnityEngine;

public class QuestInteractable_Balboa_Bicycle : QuestInteractable
{
	[SerializeField]
	private Interval_Float plingInterval;

	[SerializeField]
	private float currentPingInterval = 1f;

	[SerializeField]
	public StudioEventEmitter plingSoundEmitter;

	[SerializeField]
	private float currentPlingTimer;

	private void Update()
	{
		if (Raft_Network.IsHost && CurrentObjectStateIndex == 0)
		{
			currentPlingTimer += Time.deltaTime;
			// Pling resets the timer only on the host, so only the host's timer schedules plings.
			if (currentPlingTimer >= currentPingInterval)
			{
				Pling();
			}
		}
	}

	private void Pling()
	{
		if (plingSoundEmitter != null)
		{
			plingSoundEmitter.PlaySafe();
		}
		if (Raft_Network.IsHost)
		{
			ResetTimer();
			Message_NetworkBehaviour_ID message = new Message_NetworkBehaviour_ID(Messages.Balboa_BicyclePling, Network.NetworkIDManager, ObjectIndex);
			Network.RPC(message, Target.Other, EP2PSend.k_EP2PSendReliable);
		}
	}

	private void ResetTimer()
	{
		// Each new interval is drawn from plingInterval; the first wait uses the serialized
		// currentPingInterval.
		currentPingInterval = plingInterval.GetRandomValue();
		currentPlingTimer = 0f;
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.Balboa_BicyclePling)
		{
			// On clients Pling only plays the sound, since its reset and send branch requires the
			// host.
			Pling();
			return false;
		}
		return base.Deserialize(msg, remoteID);
	}
}
