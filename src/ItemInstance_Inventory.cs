/*
 * Holds how an item appears in inventories: localization term, display name, description, sprite
 * and stack size. Text and sprite can be replaced at runtime, stack size is fixed after
 * construction, and Clone is a memberwise copy.
 */
using System;
using UnityEngine;

// This class is used for instantiated the items, this allows us to seperate instance values from the asset values.
[Serializable]
public class ItemInstance_Inventory
{
    [SerializeField]
    private string localizationTerm = "Item/...";

    [SerializeField]
    private string displayName = "An item";

    [SerializeField]
    private string description = "A description of an item";

    [SerializeField]
    private Sprite sprite;

    [SerializeField]
    private int stackSize = 1;

    public string LocalizationTerm
    {
        get { return localizationTerm; }
        set { localizationTerm = value; }
    }
    public string DisplayName
    {
        get { return displayName; }
        set { displayName = value; }
    }
    public string Description
    {
        get { return description; }
        set { description = value; }
    }
    public Sprite Sprite
    {
        get { return sprite; }
        set { sprite = value; }
    }
    public int StackSize
    {
        get { return stackSize; }
    }

    public bool Stackable
    {
        get
        {
            // A stack size of 1 or less makes the item non-stackable.
            return StackSize > 1;
        }
    }
    /// <summary>
    /// Display name and description are not parameters and keep their placeholder defaults.
    /// </summary>
    public ItemInstance_Inventory(Sprite sprite, string localizationTerm, int stackSize)
    {
        this.sprite = sprite;
        this.localizationTerm = localizationTerm;
        this.stackSize = stackSize;
    }

    public ItemInstance_Inventory Clone()
    {
        return (ItemInstance_Inventory)MemberwiseClone();
    }
}
