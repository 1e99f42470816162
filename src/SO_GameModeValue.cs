/*
 * A game mode asset holding its domestic variables.
 */
using UnityEngine;

public class SO_GameModeValue : ScriptableObject
{
	public DomesticVariables domesticVariables;
}
