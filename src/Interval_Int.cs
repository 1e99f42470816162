/*
 * An int range tested with both ends included, so 3 to 5 holds both 3 and 5.
 */
using System;

[Serializable]
public class Interval_Int
{
	public int minValue;

	public int maxValue;

	public bool IsInsideOfIntervalInclusive(int value)
	{
		return value >= minValue && value <= maxValue;
	}
}
