/*
 * Look component holding a lerp speed; the player switches it on and off.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour
{
	public float lerpSpeed = 1f;
}
