/*
 * Drives an FMOD emitter from the rotation delta that the base class measures in each LateUpdate.
 * The normalized delta of one chosen axis is made absolute. It eases a named emitter parameter
 * toward that value, and it starts or stops the emitter around a threshold.
 */
using FMODUnity;
using UnityEngine;

public class MeasureRotationDelta_Sound : MeasureRotationDelta
{
	[SerializeField]
	private StudioEventEmitter emitter_rotate;

	[SerializeField]
	[Range(0f, 1f)]
	private float minRequiredRotation = 0.1f;

	[SerializeField]
	private bool xRotation;

	[SerializeField]
	private bool yRotation;

	[SerializeField]
	private bool zRotation;

	[SerializeField]
	private bool stopAutomatically = true;

	[SerializeField]
	private string emitterParameter = string.Empty;

	[SerializeField]
	private float emitterLerpSpeed = 1f;

	protected override void LateUpdate()
	{
		base.LateUpdate();
		if (emitter_rotate == null)
		{
			return;
		}
		// Only the first ticked axis counts, checked in the order x, y, z. With none ticked the
		// delta stays 0.
		float rotationDelta = 0f;
		if (xRotation)
		{
			rotationDelta = base.NormalizedRotationDelta.x;
		}
		else if (yRotation)
		{
			rotationDelta = base.NormalizedRotationDelta.y;
		}
		else if (zRotation)
		{
			rotationDelta = base.NormalizedRotationDelta.z;
		}
		rotationDelta = Mathf.Abs(rotationDelta);
		if (emitterParameter != string.Empty)
		{
			float parameter = emitter_rotate.GetParameter(emitterParameter);
			// The lerp factor is deltaTime times speed. For example, at 60 fps and speed 1 the
			// parameter closes about 1/60 of the remaining gap each frame.
			parameter = Mathf.Lerp(parameter, rotationDelta, Time.deltaTime * emitterLerpSpeed);
			emitter_rotate.SetParameter(emitterParameter, parameter);
		}
		// Starting and stopping share minRequiredRotation. When stopAutomatically is off, a
		// playing emitter keeps playing below it.
		if (emitter_rotate.IsPlaying())
		{
			if (stopAutomatically && rotationDelta < minRequiredRotation)
			{
				emitter_rotate.Stop();
			}
		}
		else if (rotationDelta >= minRequiredRotation)
		{
			emitter_rotate.Play();
		}
	}
}
