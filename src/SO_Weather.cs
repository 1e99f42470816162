/*
 * A weather asset; the weather manager finds it by asset name.
 */
using UnityEngine;

public class SO_Weather : ScriptableObject
{
}
