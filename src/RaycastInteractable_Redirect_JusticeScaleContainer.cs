/*
 * Hands out the redirect target only while the scale can take weight and the local player is
 * grounded within maxPlayerYDiff vertically of this object, else null; with 0.25, a player 0.3
 * units lower gets null.
 */
using UnityEngine;

public class RaycastInteractable_Redirect_JusticeScaleContainer : RaycastInteractable_Redirect
{
	[SerializeField]
	private JusticeScale scale;
	[SerializeField]
	private float maxPlayerYDiff = 0.25f;
	private Network_Player localPlayer;

	public override RaycastInteractable RaycastInteractable
	{
		get
		{
			if (this.localPlayer == null)
			{
				this.localPlayer = ComponentManager<Network_Player>.Value;
			}
			if (this.scale.CanAddWeight && this.localPlayer != null && this.localPlayer.PersonController.IsConsideredGrounded && Mathf.Abs(base.transform.position.y - this.localPlayer.transform.position.y) <= this.maxPlayerYDiff)
			{
				return this.raycastInteractable;
			}
			return null;
		}
	}
}
