/*
 * A block health message: the block's object index and the health to set.
 */
using System;

[Serializable]
public class Message_BlockHealth : Message_NetworkBehaviour_ID
{
	public int health;

	public Message_BlockHealth(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, int health)
		: base(type, behaviour, networkID_ObjectIndex)
	{
		this.health = health;
	}
}
