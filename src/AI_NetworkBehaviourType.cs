/// <summary>
/// The kinds of animal that a networked AI behaviour can be.
/// </summary>
public enum AI_NetworkBehaviourType
{
	Shark,
	PufferFish,
	StoneBird,
	StoneBird_Caravan,
	Llama,
	Goat,
	Chicken,
	Dolphin,
	Turtle,
	Stingray,
	Whale,
	BirdPack
}
