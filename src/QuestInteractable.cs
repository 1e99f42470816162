/// <summary>
/// A quest object that the local player interacts with by looking at it and pressing Interact.
/// </summary>
public class QuestInteractable : QuestEventBase, IRaycastable
{
	public void OnIsRayed()
	{
		if (MyInput.GetButtonDown("Interact") && CanStillBeInteractedWith)
		{
			SendOnInteractNetwork(ComponentManager<Network_Player>.Value);
		}
	}

	public void OnRayEnter()
	{
	}

	public void OnRayExit()
	{
	}
}
