using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A radio receiver: its radar shows a dot for each chunk point, and the point with the same number
/// as the frequency it is tuned to is the one it targets.
/// </summary>
public class Reciever : MonoBehaviour
{
	public int frequencyIndex;

	public void SetFrequencyIndexCheat(int index)
	{
		frequencyIndex = Mathf.Clamp(index, 0, RecieverFrequency.AllFrequencies.Length - 1);
	}

	public Reciever_Dot[] GetRecieverRadarDots()
	{
		List<ChunkPoint> chunkPoints = ComponentManager<ChunkManager>.Value.chunkPoints;
		Reciever_Dot[] dots = new Reciever_Dot[chunkPoints.Count];
		for (int i = 0; i < dots.Length; i++)
		{
			dots[i] = new Reciever_Dot { chunkPoint = chunkPoints[i], targetedByReciever = i == frequencyIndex };
		}
		return dots;
	}
}
