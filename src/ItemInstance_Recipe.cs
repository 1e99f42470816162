/*
 * Describes how an item is crafted: category and sub-category with sort orders, the amount
 * produced, selectable skins, the alternative costs and the learned and blueprint state. Crafting
 * is allowed when the recipe is learned or learned from the beginning, and
 * HasEnoughResourcesToCraft checks every cost against an inventory. Clone is a memberwise copy, so
 * the skins and cost arrays are shared with the source while flags are copied.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ItemInstance_Recipe
{
    // Type of crafting areas
    [SerializeField]
    private CraftingCategory craftingCategory = CraftingCategory.Nothing;

    public int categoryOrder;

    // Sub cat
    [SerializeField]
    private string subCategory;
    [SerializeField]
    private int subCatergoryOrder;

    // How many items a player gets
    [SerializeField]
    private int amountToCraft = 1;

    // How base item this recipe uses, this is also used in combination with the mirrored version system
    public Item_Base baseSkinItem;

    // Skins that the player can select in the crafting tab, these use this recipe with the mirrored item
    [SerializeField]
    private Item_Base[] skins;

    // The skin the selected
    [HideInInspector]
    public Item_Base selectedSkin;

    // The items it costs (possible)
    [SerializeField]
    private CostMultiple[] newCostToCraft;

    // Boolean that shows if this recipe is learned (Learn by some storyline)
    [SerializeField]
    private bool learned;

    // Boolean that shows if this recipe can be crafted from the beginning
    [SerializeField]
    private bool learnedFromBeginning;

    // Hide in research table
    [SerializeField]
    private bool _hiddenInResearchTable;

    // Blueprint feature
    [SerializeField]
    private Item_Base blueprintItem;
    [SerializeField]
    private Item_Base[] extraBlueprintItems;
    [SerializeField]
    private bool learnedViaBlueprint;

    // Getters+++++++++++++++++++++++++++
    public bool HasSubCategory
    {
        get
        {
            return !string.IsNullOrEmpty(SubCategory);
        }
    }
    public bool HasHiddenSubCategory
    {
        get
        {
            // A sub-category counts as hidden when its term, 'CraftingSub/' plus the name, comes
            // back null or empty; e.g. a sub-category 'Tools' is looked up as 'CraftingSub/Tools'.
            return HasSubCategory && string.IsNullOrEmpty(LocalizedSubCategory);
        }
    }
    public string LocalizedSubCategory
    {
        get
        {
            return Helper.GetTerm("CraftingSub/" + SubCategory, false);
        }
    }
    public CraftingCategory CraftingCategory
    {
        get
        {
            return craftingCategory;
        }
    }
    public string SubCategory
    {
        get
        {
            return subCategory;
        }
    }
    public int SubCategoryOrder
    {
        get
        {
            return subCatergoryOrder;
        }
    }
    public bool HasSkins
    {
        get
        {
            // An empty skins array counts as having no skins.
            return skins != null && skins.Length != 0;
        }
    }
    public Item_Base[] Skins
    {
        get
        {
            return skins;
        }
    }
    public CostMultiple[] NewCost
    {
        get
        {
            return newCostToCraft;
        }
        // The setter replaces the array reference, so a clone made earlier keeps the old array.
        set
        {
            newCostToCraft = value;
        }
    }
    public int AmountToCraft
    {
        get
        {
            return amountToCraft;
        }
    }
    public bool CanCraft
    {
        get
        {
            return Learned || LearnedFromBeginning;
        }
    }
    public bool Learned
    {
        get
        {
            return learned;
        }
        set
        {
            learned = value;
        }
    }
    public bool LearnedFromBeginning
    {
        get
        {
            return learnedFromBeginning;
        }
    }
    public bool HiddenInResearchTable
    {
        get
        {
            return _hiddenInResearchTable;
        }
    }
    public bool IsBlueprint
    {
        get
        {
            // Either a main blueprint item or a non-empty extras array makes this a blueprint,
            // even when the extras hold only nulls.
            return BlueprintItem != null || (ExtraBlueprintItems != null && ExtraBlueprintItems.Length > 0);
        }
    }
    public Item_Base BlueprintItem
    {
        get
        {
            return blueprintItem;
        }
    }
    public Item_Base[] ExtraBlueprintItems
    {
        get
        {
            return extraBlueprintItems;
        }
    }
    public bool LearnedViaBlueprint
    {
        get
        {
            return learnedViaBlueprint;
        }
        set
        {
            learnedViaBlueprint = value;
        }
    }
    // ---------------------------------

    void Button_ToggleLearnedViaBlueprint()
    {
        LearnedViaBlueprint = !LearnedViaBlueprint;
    }

    /// <summary>
    /// A recipe in CraftingCategory.Nothing never starts learned: learned is forced false and
    /// amountToCraft reset to 1, whatever was passed.
    /// </summary>
    public ItemInstance_Recipe(CraftingCategory craftingCategory, bool learned, bool learnedFromBeginning, string subCategory, int subCategoryOrder)
    {
        this.craftingCategory = craftingCategory;
        this.learnedFromBeginning = learnedFromBeginning;
        this.subCategory = subCategory;
        this.subCatergoryOrder = subCategoryOrder;

        if (this.craftingCategory != CraftingCategory.Nothing)
        {
            this.learned = learned;
        }
        else
        {
            amountToCraft = 1;
            this.learned = false;
        }
    }
    public ItemInstance_Recipe Clone()
    {
        return (ItemInstance_Recipe)MemberwiseClone();
    }

    // Check if we have enough items to craft the item
    public bool HasEnoughResourcesToCraft(PlayerInventory playerInventory)
    {
        // Every cost must be met, and each one sums the counts of all its accepted items; e.g.
        // amount 4 with 1 of one item and 3 of another passes. An empty cost array passes, and
        // NewCost must be assigned.
        foreach (CostMultiple cost in NewCost)
        {
            if (!cost.HasEnoughInInventory(playerInventory))
                return false;
        }
        return true;
    }

    /// <summary>
    /// Points every skin's recipe back at baseItem through baseSkinItem; null skins are only
    /// logged, and skins itself must be assigned.
    /// </summary>
    public void SetSkinsBase(Item_Base baseItem)
    {
        foreach (Item_Base item in skins)
        {
            if (item != null)
                item.settings_recipe.baseSkinItem = baseItem;
            else
                Debug.Log(baseItem + " has skins that is null");
        }
    }

    /// <summary>
    /// Returns null when this is not a blueprint; otherwise BlueprintItem's index comes first,
    /// followed by the non-null extras in order, so the list can be empty when all extras are null.
    /// </summary>
    public List<int> GetBlueprintItemIndexes()
    {
        if (!IsBlueprint)
            return null;

        List<int> indexes = new List<int>();

        if (BlueprintItem != null)
            indexes.Add(BlueprintItem.UniqueIndex);

        if (ExtraBlueprintItems != null)
        {
            for (int i = 0; i < ExtraBlueprintItems.Length; i++)
            {
                Item_Base item = ExtraBlueprintItems[i];
                if (item == null)
                    continue;

                indexes.Add(item.UniqueIndex);
            }
        }

        return indexes;
    }
}
