/*
 * A networked animal behaviour that applies a rare material index received in a message and passes
 * every other message to its base.
 */
using Steamworks;

public class AI_NetworkBehaviour : MonoBehaviour_ID_Network
{
	public AI_NetworkBehaviourType behaviourType;

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.RareMaterial)
		{
			GetComponentInChildren<RareMaterial>().AssignSpecificMaterial((msg as Message_RareMaterial).materialIndex);
			return Raft_Network.IsHost;
		}
		return base.Deserialize(msg, remoteID);
	}
}
