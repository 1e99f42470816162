/*
 * Carries a rare material's index, copied from the component when the message is built, to the AI
 * behaviour that applies it.
 */
using System;

[Serializable]
public class Message_RareMaterial : Message_NetworkBehaviour_ID
{
	public uint materialIndex;

	public Message_RareMaterial(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, RareMaterial rareMaterial)
		: base(type, behaviour, networkID_ObjectIndex)
	{
		materialIndex = rareMaterial.materialIndex;
	}
}
