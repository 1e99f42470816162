/*
 * A message that carries a set of quest items to the behaviour with the given object index.
 */
using System;

[Serializable]
public class Message_QuestItems : Message_NetworkBehaviour_ID
{
	public QuestItem[] questItems;

	public Message_QuestItems(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, QuestItem[] questItems)
		: base(type, behaviour, networkID_ObjectIndex)
	{
		this.questItems = questItems;
	}
}
