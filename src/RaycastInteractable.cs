using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the player's interaction ray finds; it passes the ray's enter, stay and exit on to its
/// raycastables: the IRaycastable components of its object and those added to it.
/// </summary>
public class RaycastInteractable : MonoBehaviour
{
	private readonly List<IRaycastable> raycastables = new List<IRaycastable>();

	private void Awake()
	{
		raycastables.InsertRange(0, GetComponents<IRaycastable>());
	}

	public void AddRaycastables(IRaycastable[] raycastables)
	{
		this.raycastables.AddRange(raycastables);
	}

	public void RayEnter()
	{
		raycastables.ForEach(raycastable => raycastable.OnRayEnter());
	}

	public void IsRayed()
	{
		raycastables.ForEach(raycastable => raycastable.OnIsRayed());
	}

	public void RayExit()
	{
		raycastables.ForEach(raycastable => raycastable.OnRayExit());
	}
}
