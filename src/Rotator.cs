/*
 * Spins this object every frame about axis, in its own local space, at speed degrees per second.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
	[SerializeField]
	private float speed = 3f;
	[SerializeField]
	private Vector3 axis = Vector3.up;

	private void Update()
	{
		base.transform.Rotate(this.axis, this.speed * Time.deltaTime);
	}
}
