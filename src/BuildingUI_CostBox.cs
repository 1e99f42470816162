using System;
using UnityEngine;

/// <summary>
/// One box of a cost row: the item or items it asks for, how many, and how many are at hand.
/// </summary>
public class BuildingUI_CostBox : MonoBehaviour
{
	private Item_Base[] requiredItems = new Item_Base[0];

	private int requiredAmount;

	private int amount;

	private float radialFill;

	private bool radialShown;

	public bool MeetsRequirements()
	{
		return amount >= requiredAmount;
	}

	public bool RequiresItem(Item_Base item)
	{
		return Array.Exists(requiredItems, required => required != null && required.UniqueIndex == item.UniqueIndex);
	}

	public bool RequiresItem(string uniqueName)
	{
		return Array.Exists(requiredItems, required => required != null && required.UniqueName == uniqueName);
	}

	public void SetRequiredItem(Item_Base item)
	{
		requiredItems = new Item_Base[1] { item };
	}

	public void SetRequiredItem(Item_Base[] items)
	{
		requiredItems = items;
	}

	public void SetRequiredAmount(int amount)
	{
		requiredAmount = amount;
	}

	// Any of the required items counts toward the amount.
	public void SetAmountInInventory(PlayerInventory inventory, bool useInventoryAsAmount)
	{
		if (!useInventoryAsAmount)
		{
			return;
		}
		amount = 0;
		foreach (Item_Base item in requiredItems)
		{
			if (item != null)
			{
				amount += inventory.GetItemCount(item);
			}
		}
	}

	public void IncrementAmount(int amount)
	{
		this.amount += amount;
	}

	public void SetAmount(int amount)
	{
		this.amount = amount;
	}

	public void SetRadial(float normal)
	{
		radialFill = normal;
	}

	public void SetRadial(bool state)
	{
		radialShown = state;
	}
}
