/*
 * When a particle hits this object, emits one particle from a second system after a delay and
 * plays a sound there. Gizmos draw the link between the two in the scene view.
 */
using FMODUnity;
using UnityEngine;

public class ParticleCollisionReciever : MonoBehaviour
{
	public ParticleSystem outParticleSystem;

	public float delay = 0.5f;

	[SerializeField]
	[EventRef]
	private string eventRef_emit;

	private void OnDrawGizmos()
	{
		if (outParticleSystem != null)
		{
			Gizmos.color = Color.magenta;
			Gizmos.DrawLine(base.transform.position, outParticleSystem.transform.position);
			Gizmos.DrawSphere(outParticleSystem.transform.position, 0.05f);
		}
	}

	public virtual void OnParticleCollision(GameObject other)
	{
		if (outParticleSystem != null)
		{
			// Invoke by method name schedules one call per collision, so several hits queue
			// several emissions.
			Invoke("EmitParticleFromOutSystem", delay);
		}
	}

	private void EmitParticleFromOutSystem()
	{
		outParticleSystem.Emit(1);
		RuntimeManager.PlayOneShotSafe(eventRef_emit, outParticleSystem.transform.position);
	}
}
