/*
 * Holds an entity's health, which host damage lowers until the entity is destroyed.
 */
using UnityEngine;

public class Network_Entity : MonoBehaviour
{
	public float health = 100f;
}
