/// <summary>
/// Block placement kinds: floor, ceiling, both, or gold snapping.
/// </summary>
public enum DPS
{
	Floor,
	Ceiling,
	FloorAndCeiling,
	GoldSnapping
}
