/*
 * A networked raft block whose health starts full and stays clamped between zero and its maximum;
 * received messages can set its health or remove it.
 */
using Steamworks;
using UnityEngine;

public class Block : MonoBehaviour_ID_Network
{
	public DPS dpsType;

	public float weight = 1f;

	[SerializeField]
	private int maxHealth = 100;

	private int health;

	public int MaxHealth => maxHealth;

	public int Health => health;

	protected override void Awake()
	{
		base.Awake();
		health = maxHealth;
	}

	public void SetHealth(int health)
	{
		// Out-of-range values are clamped: with a maximum of 100, 150 gives 100 and -5 gives 0.
		this.health = Mathf.Clamp(health, 0, maxHealth);
	}

	public override bool Deserialize(Message_NetworkBehaviour msg, CSteamID remoteID)
	{
		if (msg.Type == Messages.BlockHealth)
		{
			SetHealth((msg as Message_BlockHealth).health);
			return Raft_Network.IsHost;
		}
		if (msg.Type == Messages.RemoveBlock)
		{
			// The null player marks this removal as coming from the network, so BlockCreator does
			// not send it on again.
			BlockCreator.RemoveBlock(this, null);
			return Raft_Network.IsHost;
		}
		return base.Deserialize(msg, remoteID);
	}
}
