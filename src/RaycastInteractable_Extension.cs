/*
 * On Awake, registers every IRaycastable component on this object with the referenced
 * RaycastInteractable.
 */
using UnityEngine;

public class RaycastInteractable_Extension : MonoBehaviour
{
    [SerializeField]
    private RaycastInteractable raycastInteractable;

    private void Awake()
    {
        IRaycastable[] components = base.GetComponents<IRaycastable>();
        this.raycastInteractable.AddRaycastables(components);
    }
}
