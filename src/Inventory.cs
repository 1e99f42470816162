/*
 * Stacks items in a list of slots that grows as needed. AddItem finds the item through
 * ItemManager, then tops up a matching stack or fills a free slot. RemoveItem takes from the
 * stacks in slot order. GetItemCount adds up every stack carrying a given name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Slots of item stacks; items are added to the stack of the same item, else to the first empty slot.
/// </summary>
public class Inventory : MonoBehaviour
{
	public readonly List<Slot> slots = new List<Slot>();

	public int GetItemCount(string uniqueItemName)
	{
		int count = 0;
		foreach (Slot slot in slots)
		{
			if (slot.HasValidItemInstance() && slot.itemInstance.UniqueName == uniqueItemName)
			{
				// Stacks of one name are summed across all slots: stacks of 3 and 4 count as 7.
				count += slot.itemInstance.Amount;
			}
		}
		return count;
	}

	public int GetItemCount(Item_Base item)
	{
		return GetItemCount(item.UniqueName);
	}

	public void AddItem(string uniqueItemName, int amount)
	{
		Item_Base item = GetItem(uniqueItemName);
		if (item == null)
		{
			// An unknown name adds nothing; GetItem has already logged it.
			return;
		}
		// A stack of the same item, matched by index, comes first, then the first empty slot; if
		// there is neither, a new slot is appended.
		Slot slot = slots.Find(s => s.HasValidItemInstance() && s.itemInstance.UniqueIndex == item.UniqueIndex) ?? slots.Find(s => !s.HasValidItemInstance());
		if (slot == null)
		{
			slot = new Slot();
			slots.Add(slot);
		}
		if (slot.HasValidItemInstance())
		{
			slot.itemInstance.Amount += amount;
		}
		else
		{
			// A new stack starts with the item's maximum uses.
			slot.itemInstance = new ItemInstance(item, amount, item.MaxUses);
		}
	}

	public void RemoveItem(string uniqueItemName, int amount)
	{
		foreach (Slot slot in slots)
		{
			if (amount > 0 && slot.HasValidItemInstance() && slot.itemInstance.UniqueName == uniqueItemName)
			{
				// Takes at most what the stack holds: removing 5 from stacks of 3 and 4 empties
				// the first and leaves 2 in the second.
				int removed = Mathf.Clamp(amount, 0, slot.itemInstance.Amount);
				slot.itemInstance.Amount -= removed;
				amount -= removed;
				if (slot.itemInstance.Amount == 0)
				{
					// An emptied slot is cleared, so AddItem can fill it again.
					slot.itemInstance = null;
				}
			}
		}
	}

	protected Item_Base GetItem(string uniqueItemName)
	{
		Item_Base item = ItemManager.GetItemByName(uniqueItemName);
		if (item == null)
		{
			Debug.Log("No item is named " + uniqueItemName);
		}
		return item;
	}
}
