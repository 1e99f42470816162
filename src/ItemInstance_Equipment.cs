using System;
using UnityEngine;

// This class is used for instantiated the items, this allows us to seperate instance values from the asset values.
[Serializable]
public class ItemInstance_Equipment
{
    [SerializeField]
    private EquipSlotType slotType;

    public EquipSlotType EquipType
    {
        get
        {
            return slotType;
        }
    }
    /// <summary>
    /// Only the slot type is stored, so a clone is fully independent.
    /// </summary>
    public ItemInstance_Equipment(EquipSlotType slotType)
    {
        this.slotType = slotType;
    }
    public ItemInstance_Equipment Clone()
    {
        return (ItemInstance_Equipment)MemberwiseClone();
    }
}
