using System;
using UnityEngine;

public class InteractableButton_Networked_Placeable : MonoBehaviour
{
	public Action OnButtonPressed;

	// Presses the button here only, without telling the other players.
	public void ButtonPress_Fake()
	{
		OnButtonPressed?.Invoke();
	}
}
