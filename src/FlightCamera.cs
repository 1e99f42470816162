/*
 * Speed, velocity and target settings for the player's flight camera, with the mouse look it uses,
 * which Program links.
 */
using UnityEngine;

public class FlightCamera : MonoBehaviour
{
	public float accelerationSpeed = 1f;

	public float deAccelerationSpeed = 1f;

	public float maxVelocity = 1f;

	public MouseLook mouseLookScript;

	public Transform cameraLockTarget;

	public float cameraOffset;
}
