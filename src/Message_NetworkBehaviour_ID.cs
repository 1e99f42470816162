/*
 * A message addressed to a networked behaviour by the object index it registered under.
 */
using System;

[Serializable]
public class Message_NetworkBehaviour_ID : Message_NetworkBehaviour
{
	public uint ObjectIndex;

	public Message_NetworkBehaviour_ID(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex)
		: base(type, behaviour)
	{
		ObjectIndex = networkID_ObjectIndex;
	}
}
