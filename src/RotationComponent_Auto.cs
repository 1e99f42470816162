/*
 * Turns the transform continuously at automaticRotationSpeed degrees per second, negated by
 * invertRotation. In Automatic mode the host goes through RotateNetworked and broadcasts its
 * angles each frame, while clients rotate locally and also apply those broadcasts. In Parameters
 * mode everyone rotates locally and the host sends its angles every networkSendRateSeconds as a
 * RotationComponentRequestRotation message, which clients apply only when the player is far enough
 * away.
 */
using System;
using Steamworks;
using UnityEngine;

[RequireComponent (typeof (Challenge_Pipe))]
[RequireComponent (typeof (LandmarkItem_ChallengePipe))]
public class RotationComponent_Auto : RotationComponent
{
	[SerializeField]
	private RotationComponent_Auto.NetworkUpdateMode networkUpdateMode;
	[SerializeField]
	private float networkSendRateSeconds = 1f;
	public float automaticRotationSpeed = 1f;
	[SerializeField]
	private float clientSideMinimumPlayerDistanceToSnapToHostRotation;
	private float lastSendTimeStamp = 0f;
	private void Update()
	{
		float speed = GetRotationSpeed();
		if (this.invertRotation)
		{
			speed *= -1f;
		}
		if (this.networkUpdateMode == NetworkUpdateMode.Automatic && Raft_Network.IsHost) {
			// Example: speed 30 and a 0.02 s frame give 0.6 degrees.
			RotateNetworked(speed * Time.deltaTime);
		} else {
			Rotate(speed * Time.deltaTime);
		}
		if (Raft_Network.IsHost && this.networkUpdateMode == NetworkUpdateMode.Parameters)
		{
			HandleHostSending();
		}
	}
	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.RotationComponentRequestRotation)
		{
			HandleClientSideRotationRequest(msg as Message_RotationComponentSetRotation);
		}
		// The base class ignores the request type and returns false, so this still hands the other
		// message types on.
		return base.Deserialize(msg, remoteID);
	}

	private void HandleHostSending()
	{
		// lastSendTimeStamp starts at 0, so the first send comes once Time.time exceeds
		// networkSendRateSeconds.
		if ((Time.time - lastSendTimeStamp) > networkSendRateSeconds)
		{
			lastSendTimeStamp = Time.time;
			Message_RotationComponentSetRotation message = new Message_RotationComponentSetRotation(Messages.RotationComponentRequestRotation, network.NetworkIDManager, targetTrackedNetworkID.ObjectIndex, rotationTransform.localEulerAngles);
			network.RPC(message, Target.Other, EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
		}
	}


	private float GetRotationSpeed()
	{
		return this.automaticRotationSpeed;
	}

	private void HandleClientSideRotationRequest(Message_RotationComponentSetRotation msg)
	{
		if (this.networkUpdateMode == NetworkUpdateMode.Parameters)
		{
			if (this.localPlayer == null)
			{
				return;
			}
			// Snaps only when the player's feet are farther than the threshold; with the default
			// 0, any positive distance snaps.
			if (Vector3.Distance(this.localPlayer.FeetPosition, this.rotationTransform.position) > this.clientSideMinimumPlayerDistanceToSnapToHostRotation)
			{
				SetRotation(msg.Euler);
			}
		}
		else
		{
			Debug.LogError("Somehow rotation compnent set to update reciever, rotation request message, this is not intented", base.gameObject);
		}
	}

	private enum NetworkUpdateMode
	{
		Automatic,
		Parameters
	}

	private enum RotationMode
	{
		Linear,
		AnimationCurve
	}
}
