/*
 * Serializable record of a quest's type and whether it is complete.
 */
using System;

[Serializable]
public class Quest
{
	public QuestType questType;

	public bool isQuestComplete;
}
