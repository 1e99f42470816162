/*
 * The hunger gain setting of a domestic animal.
 */
using System;

[Serializable]
public class DomesticVariables
{
	public float hungerGain;
}
