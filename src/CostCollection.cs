/*
 * Drives a row of cost boxes that show required items, required amounts and how many the player
 * holds. The ShowCost overloads grow the box list from costBoxPrefab when needed, fill one box per
 * cost and hide the rest, so the list only grows. Calls keyed by an item's unique name then update
 * matching boxes, and MeetsRequirements and RequiresItem read the shown boxes back.
 */
using System.Collections.Generic;
using UnityEngine;

public class CostCollection : MonoBehaviour
{
    [SerializeField]
    private bool includeSecondaryInventory = false;
    /// <summary>
    /// When true, each shown box receives the player inventory so it can display held amounts, and
    /// the flag itself is passed on to the box.
    /// </summary>
    [SerializeField]
    private bool useInventoryAsAmount = true;

    public Vector2 prefabSizeDelta = Vector2.one;
    public BuildingUI_CostBox costBoxPrefab;

    [HideInInspector]
    public List<BuildingUI_CostBox> costBoxes = new List<BuildingUI_CostBox>();
    private PlayerInventory inventory;

    void Start()
    {
        inventory = ComponentManager<PlayerInventory>.Value;
    }

    /// <summary>
    /// Only active boxes count, so boxes hidden after a shorter cost list can't block; with no
    /// active boxes the result is true.
    /// </summary>
    public bool MeetsRequirements()
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.gameObject.activeInHierarchy && !item.MeetsRequirements())
                return false;
        }

        return true;
    }

    /// <summary>
    /// Finds the first box that requires the item and reports whether it is still unmet; inactive
    /// boxes are not skipped here, and a null item or no matching box gives false.
    /// </summary>
    public bool RequiresItem(Item_Base item)
    {
        if (item == null)
            return false;

        foreach (BuildingUI_CostBox costBox in costBoxes)
        {
            if (costBox.RequiresItem(item))
                return !costBox.MeetsRequirements();
        }
        return false;
    }

    /// <summary>
    /// Shows a single cost in the first box and hides every other box; no box is created here, so
    /// with an empty box list nothing is shown.
    /// </summary>
    public void ShowCost(Cost cost)
    {
        for (int i = 0; i < costBoxes.Count; i++)
        {
            if (i < 1)
            {
                BuildingUI_CostBox item = costBoxes[i];
                item.gameObject.SetActive(true);
                item.SetRequiredItem(cost.item);
                item.SetRequiredAmount(cost.amount);

                if (useInventoryAsAmount)
                {
                    // If Start left the cached inventory null, the inventory of the Network_Player
                    // registered in ComponentManager is used and kept.
                    if (inventory == null)
                    {
                        inventory = ComponentManager<Network_Player>.Value.Inventory;
                    }
                    item.SetAmountInInventory(inventory, useInventoryAsAmount);
                }
            }
            else
                costBoxes[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Grows the box list to the number of costs, then fills boxes in order; e.g. 3 costs with 5
    /// boxes fill boxes 0 to 2 and hide boxes 3 and 4.
    /// </summary>
    public void ShowCost(List<Cost> cost)
    {
        // Make sure we can have enough cost boxes
        if (cost.Count > costBoxes.Count)
            SetNewLength(cost.Count);

        // Set all cost boxes
        for (int i = 0; i < costBoxes.Count; i++)
        {
            // Check if we need this box
            if (i < cost.Count)
            {
                // Enable
                BuildingUI_CostBox item = costBoxes[i];
                item.gameObject.SetActive(true);
                item.SetRequiredItem(cost[i].item);
                item.SetRequiredAmount(cost[i].amount);

                if (useInventoryAsAmount)
                {
                    if (inventory == null)
                    {
                        inventory = ComponentManager<Network_Player>.Value.Inventory;
                    }
                    item.SetAmountInInventory(inventory, useInventoryAsAmount);
                }
            }
            else
                costBoxes[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Works like the list overload, but each box gets the array of alternative items of a
    /// CostMultiple.
    /// </summary>
    public void ShowCost(CostMultiple[] cost)
    {
        // Make sure we can have enough cost boxes
        if (cost.Length > costBoxes.Count)
            SetNewLength(cost.Length);

        // Set all cost boxes
        for (int i = 0; i < costBoxes.Count; i++)
        {
            // Check if we need this box
            if (i < cost.Length)
            {
                // Enable
                BuildingUI_CostBox item = costBoxes[i];
                item.gameObject.SetActive(true);
                item.SetRequiredItem(cost[i].items);
                item.SetRequiredAmount(cost[i].amount);

                if (useInventoryAsAmount)
                {
                    if (inventory == null)
                    {
                        inventory = ComponentManager<Network_Player>.Value.Inventory;
                    }
                    item.SetAmountInInventory(inventory, useInventoryAsAmount);
                }
            }
            else
                costBoxes[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the change to every box requiring the named item, and with no match nothing happens;
    /// the setters below follow the same rule.
    /// </summary>
    public void IncrementItem(string uniqueName, int amount)
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.RequiresItem(uniqueName))
                item.IncrementAmount(amount);
        }
    }

    public void SetAmount(string uniqueName, int amount)
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.RequiresItem(uniqueName))
                item.SetAmount(amount);
        }
    }

    public void SetRequiredAmount(string uniqueName, int requiredAmount)
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.RequiresItem(uniqueName))
                item.SetRequiredAmount(requiredAmount);
        }
    }

    public void SetRadial(string uniqueName, float normal)
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.RequiresItem(uniqueName))
                item.SetRadial(normal);
        }
    }

    public void SetRadial(string uniqueName, bool state)
    {
        foreach (BuildingUI_CostBox item in costBoxes)
        {
            if (item.RequiresItem(uniqueName))
                item.SetRadial(state);
        }
    }




    /// <summary>
    /// Instantiates prefab boxes under this transform, sized to prefabSizeDelta, until the count
    /// equals newLength; callers pass only a length larger than the current count.
    /// </summary>
    void SetNewLength(int newLength)
    {
        while (costBoxes.Count != newLength)
        {
            BuildingUI_CostBox item = Instantiate(costBoxPrefab, transform);
            item.transform.GetComponent<RectTransform>().sizeDelta = prefabSizeDelta;
            costBoxes.Add(item);
        }
    }
}
