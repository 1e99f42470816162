/*
 * A character asset carrying only its display name.
 */
using UnityEngine;

public class SO_Character : ScriptableObject
{
	public string displayName;
}
