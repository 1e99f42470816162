/// <summary>
/// Flags for a domestic animal; the two methods set taming and movement, and nothing here clears
/// them.
/// </summary>
public class AI_NetworkBehaviour_Domestic : AI_NetworkBehaviour
{
	public float HungerTimer { get; set; }

	public bool IsTamed { get; private set; }

	public bool IsMoving { get; private set; }

	public void QuickTameLate()
	{
		IsTamed = true;
	}

	public void SetToMoveState()
	{
		IsMoving = true;
	}
}
