/// <summary>
/// Player animation states; None is the only value declared.
/// </summary>
public enum PlayerAnimation
{
	None
}
