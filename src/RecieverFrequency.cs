/*
 * Frequency assets loaded from Resources/RecieverFrequencies on first access and cached for later
 * reads.
 */
using UnityEngine;

public class RecieverFrequency : ScriptableObject
{
	private static RecieverFrequency[] allFrequencies;

	public int[] numbers;

	public static RecieverFrequency[] AllFrequencies => allFrequencies ?? (allFrequencies = Resources.LoadAll<RecieverFrequency>("RecieverFrequencies"));
}
