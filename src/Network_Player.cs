using UnityEngine;

public class Network_Player : MonoBehaviour
{
	public PlayerInventory Inventory { get; private set; }

	private void Awake()
	{
		Inventory = GetComponentInChildren<PlayerInventory>(true);
		ComponentManager<Network_Player>.Value = this;
		ComponentManager<PlayerInventory>.Value = Inventory;
	}
}
