/*
 * Loads every item asset from the Items resources folder on first use and keeps that list. Each
 * lookup scans it and gives the first match by index or name, or null.
 */
using System.Collections.Generic;
using UnityEngine;

public static class ItemManager
{
	private static List<Item_Base> allItems;

	public static List<Item_Base> GetAllItems()
	{
		if (allItems == null)
		{
			allItems = new List<Item_Base>(Resources.LoadAll<Item_Base>("Items"));
		}
		return allItems;
	}

	public static Item_Base GetItemByIndex(int index)
	{
		return GetAllItems().Find(item => item.UniqueIndex == index);
	}

	public static Item_Base GetItemByName(string uniqueName)
	{
		return GetAllItems().Find(item => item.UniqueName == uniqueName);
	}
}
