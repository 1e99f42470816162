using System;
using UnityEngine;

// This class is used for instantiated the items, this allows us to seperate instance values from the asset values.
[Serializable]
public class ItemInstance_Cookable
{
    // Settings
    [SerializeField]
    private float cookTime = 1.0f;
    /// <summary>
    /// How many cooking slots the item takes while it cooks.
    /// </summary>
    [SerializeField]
    private int cookingSlotsRequired = 1;
    // End

    // Cooking result settings
    [SerializeField]
    private Cost cookingResult;

    public float CookingTime
    {
        get
        {
            return cookTime;
        }
    }
    public Cost CookingResult
    {
        get
        {
            return cookingResult;
        }
    }
    public int CookingSlotsRequired
    {
        get
        {
            return cookingSlotsRequired;
        }
    }

    /// <summary>
    /// The result Cost is stored by reference, so it is shared between clones.
    /// </summary>
    public ItemInstance_Cookable(int cookingSlotsRequired, float cookTime, Cost cookingResult)
    {
        this.cookingSlotsRequired = cookingSlotsRequired;
        this.cookTime = cookTime;
        this.cookingResult = cookingResult;
    }
    /// <summary>
    /// Shallow copy: the value fields are duplicated, but cookingResult stays the same Cost object.
    /// </summary>
    public ItemInstance_Cookable Clone()
    {
        return (ItemInstance_Cookable)MemberwiseClone();
    }
}
