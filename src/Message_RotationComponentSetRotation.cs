/*
 * Carries a full set of Euler angles as three ints scaled by 100, so each component keeps two
 * decimals: 90.456 is stored as 9045 and read back as 90.45.
 */
using System;
using UnityEngine;

[Serializable]
public class Message_RotationComponentSetRotation : Message_NetworkBehaviour_ID
{
	public int q;
	public int w;
	public int v;
	public Vector3 Euler
	{
		get
		{
			return new Vector3(this.q / 100f, this.w / 100f, this.v / 100f);
		}
		set
		{
			this.q = (int)(value.x * 100f);
			this.w = (int)(value.y * 100f);
			this.v = (int)(value.z * 100f);
		}
	}
	public Message_RotationComponentSetRotation(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, Vector3 rotation) : base(type, behaviour, networkID_ObjectIndex)
	{
		this.Euler = rotation;
	}
}
