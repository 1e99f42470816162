/*
 * Scales one axis of a transform from a normalized 0–1 value, mapped through a float interval,
 * either at once or eased by a coroutine. The transform's object is hidden whenever the value is 0
 * or less.
 */
using System.Collections;
using UnityEngine;

public class ObjectScaler : MonoBehaviour
{
	[SerializeField]
	private Transform transformToScale;

	[SerializeField]
	private Axis axisToScale = Axis.Y;

	[SerializeField]
	private Interval_Float localAxisValueInterval;

	[SerializeField]
	private float lerpSpeed = 5f;

	[SerializeField]
	[Range(0f, 1f)]
	private float startValue = 1f;

	/// <summary>
	/// The value currently applied; while easing, it moves toward the target each frame. It is
	/// serialized and reapplied in OnEnable.
	/// </summary>
	[SerializeField]
	private float currentNormalizedValue;

	private void OnEnable()
	{
		SetScale(currentNormalizedValue);
	}

	private void OnValidate()
	{
		// Negative, All and None axes are mapped to a single positive axis, because SetScale
		// handles only X, Y and Z.
		if (axisToScale == Axis.NZ)
		{
			axisToScale = Axis.Z;
		}
		if (axisToScale == Axis.NY)
		{
			axisToScale = Axis.Y;
		}
		if (axisToScale == Axis.NX)
		{
			axisToScale = Axis.X;
		}
		if (axisToScale == Axis.All || axisToScale == Axis.None)
		{
			axisToScale = Axis.Y;
		}
		// Whenever a field changes in the editor, this keeps the shown scale matched to
		// startValue.
		if (currentNormalizedValue != startValue)
		{
			SetNormalizedValue(startValue, instant: true);
		}
	}

	public float GetCurrentNormalizedValue()
	{
		return currentNormalizedValue;
	}

	public void EnableFillGameObject()
	{
		transformToScale.gameObject.SetActiveSafe(true);
	}

	public void DisableFillGameObject()
	{
		transformToScale.gameObject.SetActiveSafe(false);
	}

	public void SetNormalizedValue(float normalizedValue, bool instant)
	{
		if (base.gameObject != null)
		{
			// An inactive object cannot run coroutines, so in that case the value is applied at
			// once.
			if (!base.gameObject.activeInHierarchy || instant)
			{
				currentNormalizedValue = normalizedValue;
				SetScale(currentNormalizedValue);
			}
			else
			{
				// Stopping first makes a new target replace any ease still running.
				StopAllCoroutines();
				StartCoroutine(SetScaleCoroutine(normalizedValue));
			}
		}
	}

	private IEnumerator SetScaleCoroutine(float normalizedValue)
	{
		while (currentNormalizedValue != normalizedValue)
		{
			currentNormalizedValue = Mathf.Lerp(currentNormalizedValue, normalizedValue, Time.deltaTime * lerpSpeed);
			// Lerp only approaches the target, so within 0.001 it snaps and ends the loop. For
			// example, at lerpSpeed 5 and 60 fps each frame closes about 8% of the gap.
			if (Mathf.Abs(currentNormalizedValue - normalizedValue) < 0.001f)
			{
				currentNormalizedValue = normalizedValue;
			}
			SetScale(currentNormalizedValue);
			yield return null;
		}
		currentNormalizedValue = normalizedValue;
		SetScale(currentNormalizedValue);
	}

	private void SetScale(float normalizedValue)
	{
		if (transformToScale == null)
		{
			return;
		}
		if (normalizedValue > 0f)
		{
			EnableFillGameObject();
		}
		else
		{
			DisableFillGameObject();
		}
		// Only the chosen axis is overwritten; the other two keep their current scale.
		Vector3 localScale = transformToScale.localScale;
		switch (axisToScale)
		{
		case Axis.X:
			localScale.x = localAxisValueInterval.GetValueFromNormalized(normalizedValue);
			break;
		case Axis.Y:
			localScale.y = localAxisValueInterval.GetValueFromNormalized(normalizedValue);
			break;
		case Axis.Z:
			localScale.z = localAxisValueInterval.GetValueFromNormalized(normalizedValue);
			break;
		}
		transformToScale.localScale = localScale;
	}
}
