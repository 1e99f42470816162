using System;

[Serializable]
public class CostMultiple
{
    public Item_Base[] items;
    public int amount;

    public CostMultiple()
    {

    }
    public CostMultiple(Item_Base[] items, int amount)
    {
        this.items = items;
        this.amount = amount;
    }

    /// <summary>
    /// Matches by UniqueIndex, not by reference; a null entry in items would throw here, unlike in
    /// HasEnoughInInventory.
    /// </summary>
    public bool ContainsItem(Item_Base item)
    {
        foreach (Item_Base checkItem in items)
        {
            // Check all items we can accept
            if (checkItem.UniqueIndex == item.UniqueIndex)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Sums counts of all accepted items, e.g. 2 of one and 3 of another meet an amount of 5.
    /// </summary>
    public bool HasEnoughInInventory(Inventory inventory)
    {
        int count = 0;
        for (int i = 0; i < items.Length; i++)
        {
            // Null slots are skipped so an unassigned entry adds nothing.
            if (items[i] == null)
                continue;

            // Add amount of required item in inventory
            count += inventory.GetItemCount(items[i].UniqueName);
        }

        // Check if we have enough require item in inventory
        return count >= amount;
    }
}
