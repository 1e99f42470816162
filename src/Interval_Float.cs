/*
 * A float range that gives interpolated and random values within it.
 */
using System;
using UnityEngine;

[Serializable]
public class Interval_Float
{
	public float minValue;

	public float maxValue;

	public float GetValueFromNormalized(float normalizedValue)
	{
		// Lerp clamps its input: 0.5 in the range 2 to 6 gives 4, and 1.5 gives 6.
		return Mathf.Lerp(minValue, maxValue, normalizedValue);
	}

	public float GetRandomValue()
	{
		return UnityEngine.Random.Range(minValue, maxValue);
	}
}
