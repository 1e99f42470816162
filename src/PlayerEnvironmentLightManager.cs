/*
 * Holds a reference to a point light for the player.
 */
using UnityEngine;

public class PlayerEnvironmentLightManager : MonoBehaviour
{
	public Light pointLight;
}
