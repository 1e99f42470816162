/*
 * Quest button that raises a static event after each successful interaction.
 */
using System;
using Steamworks;

public class QuestInteractable_Balboa_RelayStationButton : QuestInteractable
{
	public static Action OnBalboaRelayStationButtonPressed;

	protected override void OnDestroy()
	{
		// The static event is cleared when any instance is destroyed, which removes every
		// listener.
		OnBalboaRelayStationButtonPressed = null;
		base.OnDestroy();
	}

	public override void Interact(Network_Player player, bool successFull)
	{
		base.Interact(player, successFull);
		if (successFull && OnBalboaRelayStationButtonPressed != null)
		{
			OnBalboaRelayStationButtonPressed();
		}
	}
}
