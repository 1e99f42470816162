/*
 * Plays an FMOD one-shot at this object's position on each collision while active. It can
 * optionally block further plays until a timed coroutine allows them again.
 */
using System.Collections;
using FMODUnity;
using UnityEngine;

public class OnCollisionPlaySound : MonoBehaviour
{
	public bool active = true;

	[SerializeField]
	[EventRef]
	private string eventRef_sound = string.Empty;

	public bool cooldown;

	[SerializeField]
	private float cooldownTime = 1f;

	private bool canPlaySound = true;

	private void OnCollisionEnter(Collision collision)
	{
		if (active && canPlaySound)
		{
			RuntimeManager.PlayOneShot(eventRef_sound, base.transform.position);
			if (cooldown)
			{
				// The flag is cleared before the coroutine starts, so collisions during the wait
				// play nothing.
				canPlaySound = false;
				StartCoroutine(ResetCooldown());
			}
		}
	}

	private void OnDisable()
	{
		// Disabling stops the cooldown coroutine, so the flag it would have reset is reset here.
		canPlaySound = true;
	}

	private IEnumerator ResetCooldown()
	{
		yield return new WaitForSeconds(cooldownTime);
		canPlaySound = true;
	}
}
