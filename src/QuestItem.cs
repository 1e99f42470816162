/*
 * Serializable pairing of a quest item asset with how many are held.
 */
using System;

[Serializable]
public class QuestItem
{
	public SO_QuestItem item;

	public int amount;

	public QuestItem(SO_QuestItem item, int amount)
	{
		this.item = item;
		this.amount = amount;
	}
}
