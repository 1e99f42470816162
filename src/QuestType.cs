/// <summary>
/// Quest kinds, matched by name in the quest tracker.
/// </summary>
public enum QuestType
{
	Intro,
	Rescue
}
