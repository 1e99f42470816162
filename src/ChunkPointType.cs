/// <summary>
/// The kinds of landmark point that ChunkManager can place or clear.
/// </summary>
public enum ChunkPointType
{
	Landmark_Small,
	Landmark_RadioTower,
	Landmark_FloatingRaft
}
