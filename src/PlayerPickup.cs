/*
 * Moves a pickup's item into the owning player's inventory, then returns the pickup's object to
 * the pool; forcePickup overrides the pickup's own block.
 */
using UnityEngine;

public class PlayerPickup : MonoBehaviour
{
	public void PickupItemByType(PickupItem pickupItem, bool forcePickup)
	{
		if (!forcePickup && !pickupItem.canBePickedUp)
		{
			return;
		}
		if (pickupItem.item != null)
		{
			GetComponentInParent<Network_Player>().Inventory.AddItem(pickupItem.item.UniqueName, pickupItem.amount);
		}
		PoolManager.ReturnObject(pickupItem.gameObject);
	}
}
