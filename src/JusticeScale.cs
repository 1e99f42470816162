/*
 * A scale on which adding weight can be switched off; it starts allowed.
 */
using UnityEngine;

public class JusticeScale : MonoBehaviour
{
	public bool CanAddWeight { get; set; } = true;
}
