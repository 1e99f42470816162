/*
 * Adds a hotbar selection and a separate equipment list to the base inventory. The selected slot
 * is null when the index is at or past the slot count, and equipping appends a fresh instance with
 * full uses.
 */
using System.Collections.Generic;

public class PlayerInventory : Inventory
{
	public int selectedHotbarIndex;

	public readonly List<Slot> equipmentSlots = new List<Slot>();

	public Slot GetSelectedHotbarSlot()
	{
		return selectedHotbarIndex < slots.Count ? slots[selectedHotbarIndex] : null;
	}

	public void AddItemAndEquip(string uniqueItemName)
	{
		Item_Base item = GetItem(uniqueItemName);
		if (item != null)
		{
			equipmentSlots.Add(new Slot { itemInstance = new ItemInstance(item, 1, item.MaxUses) });
		}
	}
}
