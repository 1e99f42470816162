/*
 * Points the object of a hit collider at the entity that takes its damage.
 */
using UnityEngine;

public class Network_Entity_Redirect : MonoBehaviour
{
	public Network_Entity entity;
}
