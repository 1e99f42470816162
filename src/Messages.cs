public enum Messages
{
	RotationComponentRotate,
	RotationComponentSetRotation,
	RotationComponentRequestRotation,
	QuestEventInteract,
	Balboa_BicyclePling,
	RareMaterial,
	QuestItems
}
