/*
 * Represents one stack of an item at runtime, holding its amount, remaining uses, an identity
 * copied from its Item_Base and its own copies of every settings block. Amount and Uses are
 * clamped by their setters, and the uses figures derive from the base item's MaxUses.
 */
using System;
using UnityEngine;

// This class is used for instantiated the items, this allows us to seperate instance values from the asset values.
[Serializable]
public class ItemInstance
{
    [SerializeField]
    private int uses = 1;

    private int amount;

    public Item_Base baseItem;

    private string uniqueName;

    private int uniqueIndex;

    // Instance settings per item
    public ItemInstance_Cookable settings_cookable;
    public ItemInstance_Consumeable settings_consumeable;
    public ItemInstance_Usable settings_usable;
    public ItemInstance_Inventory settings_Inventory;
    public ItemInstance_Buildable settings_buildable;
    public ItemInstance_Equipment settings_equipment;
    public ItemInstance_Recipe settings_recipe;
    // End

    public string exclusiveString;

    // Getters
    public int Amount
    {
        get { return amount; }
        set
        {
            amount = Mathf.Clamp(value, 0, int.MaxValue);
        }
    }
    public float NormalizedUses
    {
        get
        {
            // With no base item the divisor is int.MaxValue, so the result is close to 0.
            return (float)Uses / BaseItemMaxUses;
        }
    }
    public int UsesInStack
    {
        get
        {
            // Each item before the last adds a full MaxUses; e.g. Amount 3, MaxUses 10 and Uses 4
            // give 2 * 10 + 4 = 24, while Amount 0 gives just Uses.
            return Mathf.Clamp(Amount - 1, 0, int.MaxValue) * BaseItemMaxUses + Uses;
        }
    }
    public int Uses
    {
        get { return uses; }
        set
        {
            // Clamped to 0..MaxUses of the base item; with no base item the upper bound is
            // int.MaxValue.
            uses = Mathf.Clamp(value, 0, BaseItemMaxUses);
        }
    }
    public int BaseItemMaxUses
    {
        get
        {
            if (baseItem == null)
                return int.MaxValue;

            return baseItem.MaxUses;
        }
    }
    public bool HasMaxUses
    {
        get
        {
            return uses == BaseItemMaxUses;
        }
    }
    public bool Valid
    {
        get
        {
            // The default constructor leaves baseItem and uniqueName unset, so such an instance
            // stays invalid until they are filled.
            return baseItem != null && !string.IsNullOrEmpty(uniqueName);
        }
    }
    public string UniqueName
    {
        get { return uniqueName; }
        private set { uniqueName = value; }
    }
    public int UniqueIndex
    {
        get { return uniqueIndex; }
        private set { uniqueIndex = value; }
    }

    public ItemInstance() { }
    /// <summary>
    /// itemBase must be non-null because its identity and settings are read; amount and uses are
    /// stored directly, so the property clamps don't apply here.
    /// </summary>
    public ItemInstance(Item_Base itemBase, int amount, int uses, string exclusiveString = "")
    {
        this.baseItem = itemBase;
        this.amount = amount;
        this.uses = uses;
        this.exclusiveString = exclusiveString;

        uniqueIndex = itemBase.UniqueIndex;
        uniqueName = itemBase.UniqueName;

        // Duplicate every base class, this will make sure that each item has unique settings
        settings_cookable = itemBase.settings_cookable.Clone();
        // Each settings Clone is a memberwise copy, so reference fields inside them, such as Cost
        // objects or arrays, stay shared with the base item.
        settings_consumeable = itemBase.settings_consumeable.Clone();
        settings_usable = itemBase.settings_usable.Clone();
        settings_Inventory = itemBase.settings_Inventory.Clone();
        settings_buildable = itemBase.settings_buildable.Clone();
        settings_equipment = itemBase.settings_equipment.Clone();
        settings_recipe = itemBase.settings_recipe.Clone();
        // end
    }

    /// <summary>
    /// Initializer assignments run in listed order, so baseItem is set before Uses and the Uses
    /// clamp sees the right MaxUses.
    /// </summary>
    public ItemInstance Clone()
    {
        return new ItemInstance
        {
            baseItem = this.baseItem,
            Amount = this.Amount,
            Uses = this.Uses,
            uniqueIndex = this.uniqueIndex,
            uniqueName = this.uniqueName,
            exclusiveString = this.exclusiveString,

            // Duplicate every base class, this will make sure that each item has unique settings
            settings_cookable = this.settings_cookable.Clone(),
            settings_consumeable = this.settings_consumeable.Clone(),
            settings_usable = this.settings_usable.Clone(),
            settings_Inventory = this.settings_Inventory.Clone(),
            settings_buildable = this.settings_buildable.Clone(),
            settings_equipment = this.settings_equipment.Clone(),
            settings_recipe = this.settings_recipe.Clone()
            // end
        };
    }
    public void SetUsesToMax()
    {
        Uses = BaseItemMaxUses;
    }
}
