/// <summary>
/// Quest item kinds counted by the quest item manager: keys and gears.
/// </summary>
public enum QuestItemType
{
	Key,
	Gear
}
