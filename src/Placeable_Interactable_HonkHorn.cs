/*
 * Plays the configured honk sound at the horn's position whenever its child networked button
 * reports a press; that button must exist under the horn at Awake.
 */
using FMODUnity;
using UnityEngine;

public class Placeable_Interactable_HonkHorn : MonoBehaviour
{
	[SerializeField]
	[EventRef]
	private string eventRef_honk = string.Empty;

	private void Awake()
	{
		GetComponentInChildren<InteractableButton_Networked_Placeable>(true).OnButtonPressed += Honk;
	}

	private void Honk()
	{
		RuntimeManager.PlayOneShot(eventRef_honk, base.transform.position);
	}
}
