using UnityEngine;

/// <summary>
/// The local player's interaction ray: each frame it finds the interactable under the crosshair and
/// tells its raycastables when the ray enters, stays on and leaves it.
/// </summary>
public class Player : MonoBehaviour
{
	public static readonly float UseDistance = 3f;

	private Network_Player networkPlayer;

	private RaycastInteractable currentInteractable;

	private void Awake()
	{
		networkPlayer = GetComponent<Network_Player>();
	}

	private void Update()
	{
		if (!networkPlayer.IsLocalPlayer)
		{
			return;
		}
		RaycastInteractable interactable = Helper.FindInteractable(UseDistance, QueryTriggerInteraction.Ignore);
		if (interactable != currentInteractable)
		{
			if (currentInteractable != null)
			{
				currentInteractable.RayExit();
			}
			currentInteractable = interactable;
			if (currentInteractable != null)
			{
				currentInteractable.RayEnter();
			}
		}
		if (currentInteractable != null)
		{
			currentInteractable.IsRayed();
		}
	}

	public void SetMouseLookScripts(bool state)
	{
		foreach (MouseLook mouseLook in GetComponentsInChildren<MouseLook>(true))
		{
			mouseLook.enabled = state;
		}
	}
}
