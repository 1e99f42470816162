/*
 * Stores what consuming an item yields: food type and form, hunger, thirst and oxygen gains with
 * bonus amounts, whether it is raw, an item given back after use and the consume sound event. All
 * values are read-only once set, and Clone is a memberwise copy that shares the itemAfterUse Cost
 * with its source.
 */
using System;
using UnityEngine;

// This class is used for instantiated the items, this allows us to seperate instance values from the asset values.
[Serializable]
public class ItemInstance_Consumeable
{
    // Food Settings
    [SerializeField]
    private FoodType foodType;

    [SerializeField]
    private FoodForm foodForm;

    [SerializeField]
    private float oxygenYield;

    [SerializeField]
    private float hungerYield;

    [SerializeField]
    private float bonusHungerYield;

    [SerializeField]
    private float thirstYield;

    [SerializeField]
    private float bonusThirstYield;

    [SerializeField]
    private bool isRaw = true;

    [SerializeField]
    private Cost itemAfterUse;

    /// <summary>
    /// Holds an FMOD event path chosen in the inspector through the EventRef attribute.
    /// </summary>
    [SerializeField, FMODUnity.EventRef]
    private string eventRef_consumeSound = string.Empty;

    public FoodType FoodType
    {
        get
        {
            return foodType;
        }
    }
    public FoodForm FoodForm
    {
        get
        {
            return foodForm;
        }
    }
    public float OxygenYield
    {
        get
        {
            return oxygenYield;
        }
    }
    public float HungerYield
    {
        get
        {
            return hungerYield;
        }
    }
    public float BonusHungerYield
    {
        get
        {
            return bonusHungerYield;
        }
    }
    public float ThirstYield
    {
        get
        {
            return thirstYield;
        }
    }
    public float BonusThirstYield
    {
        get
        {
            return bonusThirstYield;
        }
    }
    public bool IsRaw
    {
        get
        {
            return isRaw;
        }
    }
    public Cost ItemAfterUse
    {
        get
        {
            return itemAfterUse;
        }
    }
    /// <summary>
    /// bonusThirstYield and the consume sound are not parameters, so they keep their field defaults
    /// of 0 and an empty string, while isRaw is overwritten here.
    /// </summary>
    public ItemInstance_Consumeable(float hungerYield, float bonusHungerYield, float thirstYield, float oxygenYield, bool isRaw, Cost itemAfterUse, FoodType foodType, FoodForm foodForm)
    {
        this.hungerYield = hungerYield;
        this.oxygenYield = oxygenYield;
        this.bonusHungerYield = bonusHungerYield;
        this.thirstYield = thirstYield;
        this.isRaw = isRaw;
        this.itemAfterUse = itemAfterUse;
        this.foodType = foodType;
        this.foodForm = foodForm;
    }
    public ItemInstance_Consumeable Clone()
    {
        return (ItemInstance_Consumeable)MemberwiseClone();
    }

    public string EventRef_ConsumeSound
    {
        get
        {
            return eventRef_consumeSound;
        }
    }
}
