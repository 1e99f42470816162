/// <summary>
/// The message types; receivers compare a message's Type against these to choose how to handle it.
/// </summary>
public enum Messages
{
	RotationComponentRotate,
	RotationComponentSetRotation,
	RotationComponentRequestRotation,
	QuestEventInteract,
	Balboa_BicyclePling,
	RareMaterial,
	QuestItems,
	ChatMessage,
	BlockHealth,
	RemoveBlock,
	NoteUnlocked,
	HazmatSuitEquip,
	HazmatSuitUnEquip
}
