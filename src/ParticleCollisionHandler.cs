/*
 * On each particle collision with another object, plays the collide sound once per collision event
 * at that event's intersection point.
 */
using System.Collections.Generic;
using FMODUnity;
using UnityEngine;

public class ParticleCollisionHandler : MonoBehaviour
{
	[SerializeField]
	[EventRef]
	private string eventref_collide = string.Empty;

	public ParticleSystem particleSystem;

	private void OnParticleCollision(GameObject other)
	{
		if (particleSystem == null)
		{
			Debug.Log("Particle system is not assigned", base.gameObject);
			return;
		}
		// A new list is allocated for each callback; GetCollisionEvents fills it with events for
		// that one object only.
		List<ParticleCollisionEvent> list = new List<ParticleCollisionEvent>();
		particleSystem.GetCollisionEvents(other, list);
		foreach (ParticleCollisionEvent collisionEvent in list)
		{
			RuntimeManager.PlayOneShotSafe(eventref_collide, collisionEvent.intersection);
		}
	}
}
