/// <summary>
/// One radar dot: a chunk point and whether the receiver targets it.
/// </summary>
public class Reciever_Dot
{
	public ChunkPoint chunkPoint;

	public bool targetedByReciever;
}
