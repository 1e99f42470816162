/// <summary>
/// Sums the weight of every placed block, recomputed on each read.
/// </summary>
public static class RaftWeightManager
{
	public static float FoundationWeight
	{
		get
		{
			float weight = 0f;
			foreach (Block block in BlockCreator.GetPlacedBlocks())
			{
				weight += block.weight;
			}
			return weight;
		}
	}
}
