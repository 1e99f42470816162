/*
 * The base of every message, carrying only its type.
 */
using System;

[Serializable]
public class Message_NetworkBehaviour
{
	public Messages Type;

	public Message_NetworkBehaviour(Messages type, MonoBehaviour_Network behaviour)
	{
		Type = type;
	}
}
