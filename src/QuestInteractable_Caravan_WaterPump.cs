/*
 * When a successful interaction reaches state 1, plays the pump particles and a sound a set number
 * of times at a fixed delay. Disabling the object stops the sequence.
 */
using System.Collections;
using FMODUnity;
using UnityEngine;

public class QuestInteractable_Caravan_WaterPump : QuestInteractable
{
	[SerializeField]
	private ParticleSystem pumpParticles;

	[SerializeField]
	private int amountOfParticles = 30;

	[SerializeField]
	private float particleDelay = 0.1f;

	[SerializeField]
	[EventRef]
	private string eventRef_emit;

	private Coroutine pumpRoutine;

	private void OnDisable()
	{
		StopPumpRoutine();
	}

	public override void Interact(Network_Player player, bool successFull)
	{
		base.Interact(player, successFull);
		if (successFull && CurrentObjectStateIndex == 1)
		{
			// Stopping first keeps only one pump sequence running.
			StopPumpRoutine();
			pumpRoutine = StartCoroutine(Pump());
		}
	}

	private void StopPumpRoutine()
	{
		if (pumpRoutine != null)
		{
			StopCoroutine(pumpRoutine);
			pumpRoutine = null;
		}
	}

	private IEnumerator Pump()
	{
		// For example, 30 bursts at 0.1 s take about 3 s.
		for (int i = 0; i < amountOfParticles; i++)
		{
			pumpParticles.Play(withChildren: true);
			RuntimeManager.PlayOneShotSafe(eventRef_emit, pumpParticles.transform.position);
			yield return new WaitForSeconds(particleDelay);
		}
	}
}
