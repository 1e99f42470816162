/*
 * Holds how an item is used: the button name and cooldown, animations on select and use, trigger
 * and locking flags, a consume amount, and a sound event for when durability reaches 0. Most
 * values come through read-only properties, while the button name, the usable flag and the hold
 * flag are read through methods. Clone is a memberwise copy.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemInstance_Usable
{
    [SerializeField]
    private string useButtonName = "LeftClick";

    /// <summary>
    /// The cooldown defaults to 0.2 and the use button to LeftClick when they are not set in the
    /// inspector.
    /// </summary>
    [SerializeField]
    private float useButtonCooldown = 0.2f;

    [SerializeField]
    private PlayerAnimation animationOnSelect = PlayerAnimation.None;

    [SerializeField]
    private PlayerAnimation animationOnUse = PlayerAnimation.None;

    [SerializeField]
    private bool isUsable;

    [SerializeField]
    private bool allowHoldButton;

    [SerializeField]
    private bool forceAnimationIndex;

    [SerializeField]
    private bool setTriggering;

    [SerializeField]
    private bool lockItemDuringCooldown;

    [SerializeField]
    private string resetTriggerOnDeselect = string.Empty;

    [SerializeField]
    private int consumeUseAmount;

    [Tooltip("Playe when durability is 0"), FMODUnity.EventRef, SerializeField]
    private string eventRef_break;

    public float UseButtonCooldown
    {
        get
        {
            return useButtonCooldown;
        }
    }
    public PlayerAnimation AnimationOnSelect
    {
        get
        {
            return animationOnSelect;
        }
    }
    public PlayerAnimation AnimationOnUse
    {
        get
        {
            return animationOnUse;
        }
    }
    public bool ForceAnimationIndex
    {
        get
        {
            return forceAnimationIndex;
        }
    }
    public bool SetTriggering
    {
        get
        {
            return setTriggering;
        }
    }
    public bool LockItemDuringCooldown
    {
        get
        {
            return lockItemDuringCooldown;
        }
    }
    public string ResetTriggerOnDeselect
    {
        get
        {
            return resetTriggerOnDeselect;
        }
    }
    public int ConsumeUseAmount
    {
        get
        {
            return consumeUseAmount;
        }
    }
    public string EventRef_Break
    {
        get
        {
            return eventRef_break;
        }
    }

    /// <summary>
    /// The break sound event is not a parameter and keeps its field default; lockDuringCooldown and
    /// resetTrigger fill lockItemDuringCooldown and resetTriggerOnDeselect.
    /// </summary>
    public ItemInstance_Usable(string useButtonName, float useButtonCooldown, int consumeUseAmount, bool isUsable, bool allowHoldButton, PlayerAnimation animationOnSelect, PlayerAnimation animationOnUse, bool forceAnimationIndex, bool setTriggering, bool lockDuringCooldown, string resetTrigger)
    {
        this.animationOnSelect = animationOnSelect;
        this.animationOnUse = animationOnUse;
        this.useButtonName = useButtonName;
        this.consumeUseAmount = consumeUseAmount;
        this.useButtonCooldown = useButtonCooldown;
        this.isUsable = isUsable;
        this.allowHoldButton = allowHoldButton;
        this.forceAnimationIndex = forceAnimationIndex;
        this.setTriggering = setTriggering;
        this.lockItemDuringCooldown = lockDuringCooldown;
        this.resetTriggerOnDeselect = resetTrigger;
    }

    public ItemInstance_Usable Clone()
    {
        return (ItemInstance_Usable)MemberwiseClone();
    }

    /// <summary>
    /// The button name, like isUsable and allowHoldButton, has no property and is read only through
    /// these methods.
    /// </summary>
    public string GetUseButtonName()
    {
        return useButtonName;
    }

    public bool IsUsable()
    {
        return isUsable;
    }
    public bool AllowHoldButton()
    {
        return allowHoldButton;
    }
}
