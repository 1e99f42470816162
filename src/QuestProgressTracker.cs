/*
 * Finds quests by case-insensitive type name, creating and storing a new incomplete quest on the
 * first request; names matching no type return null.
 */
using System;
using System.Collections.Generic;

public static class QuestProgressTracker
{
	private static readonly List<Quest> quests = new List<Quest>();

	public static Quest GetQuestByName(string name)
	{
		if (!Enum.TryParse(name, true, out QuestType type))
		{
			return null;
		}
		Quest quest = quests.Find(q => q.questType == type);
		if (quest == null)
		{
			quest = new Quest { questType = type };
			quests.Add(quest);
		}
		return quest;
	}
}
