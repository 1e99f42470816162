/*
 * The item held by a cooking slot: taking an item out empties the slot, and inserting one sets it.
 * Each handler changes the slot passed in as its argument.
 */
using UnityEngine;

public class CookingTable_Slot : MonoBehaviour
{
	public ItemInstance CurrentItem { get; private set; }

	public void OnPickupItem(object player, CookingTable_Slot slot, ItemInstance item)
	{
		slot.CurrentItem = null;
	}

	public void OnInsertItem(object player, CookingTable_Slot slot, ItemInstance item)
	{
		slot.CurrentItem = item;
	}
}
