/*
 * Carries a rotation delta in degrees as an int scaled by 10000, so 12.34567 truncates to 123456
 * and reads back as 12.3456.
 */
using System;

[Serializable]
public class Message_RotationComponentRotate : Message_NetworkBehaviour_ID
{
	public int r;
	public float Rotation
	{
		get
		{
			return this.r / 10000f;
		}
		set
		{
			this.r = (int)(value * 10000f);
		}
	}
	public Message_RotationComponentRotate(Messages type, MonoBehaviour_Network behaviour, uint networkID_ObjectIndex, float degree) : base(type, behaviour, networkID_ObjectIndex)
	{
		this.Rotation = degree;
	}
}
