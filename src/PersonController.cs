using UnityEngine;

public class PersonController : MonoBehaviour
{
	public ControllerType controllerType;

	// Grounded while there is ground just under the feet.
	public bool IsConsideredGrounded => Physics.Raycast(base.transform.position + Vector3.up * 0.1f, -Vector3.up, out RaycastHit hit, 0.3f, ~0);

	public void SwitchControllerType(ControllerType type)
	{
		controllerType = type;
	}
}
