using System;

/// <summary>
/// The saved state of a rotation component: its angle about its axis.
/// </summary>
[Serializable]
public class RGD_RotationComponent
{
	public float rotation;

	public RGD_RotationComponent(RotationComponent rotationComponent)
	{
		rotation = rotationComponent.CurrentRotation;
	}
}
