using UnityEngine;

/// <summary>
/// Measures, each LateUpdate, how far the transform turned about each of its axes since the last one,
/// as a fraction of half a turn (-1 to 1).
/// </summary>
public class MeasureRotationDelta : MonoBehaviour
{
	private Quaternion lastRotation;

	protected Vector3 NormalizedRotationDelta { get; private set; }

	private void Awake()
	{
		lastRotation = base.transform.localRotation;
	}

	protected virtual void LateUpdate()
	{
		Quaternion rotation = base.transform.localRotation;
		Vector3 delta = (Quaternion.Inverse(lastRotation) * rotation).eulerAngles;
		NormalizedRotationDelta = new Vector3(Mathf.DeltaAngle(0f, delta.x), Mathf.DeltaAngle(0f, delta.y), Mathf.DeltaAngle(0f, delta.z)) / 180f;
		lastRotation = rotation;
	}
}
