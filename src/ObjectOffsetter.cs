/*
 * Named transform presets. ObjectOffsetter applies the parent, local position and local rotation
 * of every connection whose name matches.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectOffsetConnection
{
	public string connectionName = string.Empty;

	[SerializeField]
	private Transform parent;

	[SerializeField]
	private Vector3 localPosition = Vector3.zero;

	[SerializeField]
	private Vector3 localEuler = Vector3.zero;

	public void SetTransformToSettings(Transform target)
	{
		if (parent != null)
		{
			// With no parent set, the target keeps its current parent and the local values apply
			// relative to it.
			target.SetParentSafe(parent);
		}
		target.localPosition = localPosition;
		target.localEulerAngles = localEuler;
	}
}

public class ObjectOffsetter : MonoBehaviour
{
	[SerializeField]
	private Transform target;

	[SerializeField]
	private ObjectOffsetConnection[] offsetConnections;

	public void SetOffset(string connectionName)
	{
		if (target == null)
		{
			return;
		}
		foreach (ObjectOffsetConnection connection in offsetConnections)
		{
			// The match is exact and case-sensitive. Every match is applied in order, so among
			// duplicate names the last one wins.
			if (connection.connectionName.Equals(connectionName))
			{
				connection.SetTransformToSettings(target);
			}
		}
	}
}
