/*
 * Points at a RaycastInteractable elsewhere through a virtual property that subclasses can
 * override to withhold it; the target can be replaced at runtime.
 */
using UnityEngine;

public class RaycastInteractable_Redirect : MonoBehaviour
{
	[SerializeField]
	protected RaycastInteractable raycastInteractable;

	public virtual RaycastInteractable RaycastInteractable
	{
		get
		{
			return this.raycastInteractable;
		}
	}

	public void SetRaycastInteractableTarget(RaycastInteractable target)
	{
		this.raycastInteractable = target;
	}
}
