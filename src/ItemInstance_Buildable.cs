/*
 * Holds an item's building settings: block prefabs, paint axis and mode, a mirrored item, upgrade
 * targets, and flags read when placing, upgrading or removing blocks. Only HideWhenOverlapSamePos,
 * PlayParticlesWhenRemoved and ReturnItemWhenRemovedRecursively can be written through properties.
 * Clone is a memberwise copy, so the prefab array and the Upgrade object are shared with the
 * source.
 */
using System;
using UnityEngine;

[Serializable]
public class ItemInstance_Buildable
{
    [SerializeField]
    private Block[] blockPrefabs;

    [SerializeField]
    private Axis primaryPaintAxis = Axis.None;

    [SerializeField]
    private Item_Base mirroredVersion;

    [SerializeField]
    private Upgrade upgrades;

    [SerializeField]
    private PaintMode paintMode;

    [SerializeField]
    private bool decorationPaint;

    [SerializeField]
    private bool reselectOnBuild;

    [SerializeField]
    private bool placeable;

    [SerializeField]
    private bool hideWhenOverlapSamePos;

    [SerializeField]
    private bool playParticlesWhenRemoved = true;

    [SerializeField]
    private bool returnPlaceablesWhenUpgraded;

    [SerializeField]
    private bool returnItemWhenRemovedRecursively;

    [Tooltip("Any block within this distance will be checked for stability when this block is removed")]
    [SerializeField]
    private float unstableCheckDistance = 3.5f;

    public bool HasBuildablePrefabs
    {
        get
        {
            // Only the first slot is checked; later slots may still be null.
            return blockPrefabs != null && blockPrefabs.Length > 0 && blockPrefabs[0] != null;
        }
    }
    public Item_Base MirroredVersion
    {
        get
        {
            return mirroredVersion;
        }
    }
    public Upgrade Upgrades
    {
        get
        {
            return upgrades;
        }
    }

    public bool Paintable
    {
        get
        {
            // An item is paintable exactly when its primary paint axis is something other than
            // None.
            return PrimaryPaintAxis != Axis.None;
        }
    }
    public Axis PrimaryPaintAxis
    {
        get
        {
            return primaryPaintAxis;
        }
    }
    public PaintMode PaintMode
    {
        get
        {
            return paintMode;
        }
    }
    public bool DecorationPaint
    {
        get
        {
            return decorationPaint;
        }
    }
    public bool ReselectOnBuild
    {
        get
        {
            return reselectOnBuild;
        }
    }
    public bool Placeable
    {
        get
        {
            return placeable;
        }
    }
    public bool HideWhenOverlapSamePos
    {
        get
        {
            return hideWhenOverlapSamePos;
        }
        set
        {
            hideWhenOverlapSamePos = value;
        }
    }
    public bool PlayParticlesWhenRemoved
    {
        get
        {
            return playParticlesWhenRemoved;
        }
        set
        {
            playParticlesWhenRemoved = value;
        }
    }
    public bool ReturnPlaceablesWhenUpgraded
    {
        get
        {
            return returnPlaceablesWhenUpgraded;
        }
    }
    public bool ReturnItemWhenRemovedRecursively
    {
        get
        {
            return returnItemWhenRemovedRecursively;
        }
        set
        {
            returnItemWhenRemovedRecursively = value;
        }
    }
    public float UnstableCheckDistance
    {
        get
        {
            return unstableCheckDistance;
        }
    }


    /// <summary>
    /// Builds a one-element prefab array from the given block; other fields keep their declared
    /// defaults, e.g. unstableCheckDistance 3.5 and particles on removal.
    /// </summary>
    public ItemInstance_Buildable(Block defaultBuildablePrefab, bool reselectOnBuild, bool placeable, bool hideWhenOverlapSamePos)
    {
        blockPrefabs = new Block[1];
        blockPrefabs[0] = defaultBuildablePrefab;
        this.reselectOnBuild = reselectOnBuild;
        this.placeable = placeable;
        this.hideWhenOverlapSamePos = hideWhenOverlapSamePos;
    }

    public ItemInstance_Buildable Clone()
    {
        return (ItemInstance_Buildable)MemberwiseClone();
    }
    public Block GetBlockPrefab(int index)
    {
        // A missing array or an out-of-range index gives null instead of throwing.
        if (blockPrefabs == null || index < 0 || index >= blockPrefabs.Length)
            return null;

        return blockPrefabs[index];
    }
    /// <summary>
    /// GoldSnapping always takes the first prefab. Otherwise the first prefab whose dpsType equals
    /// the request wins, and a FloorAndCeiling request also accepts a Floor or Ceiling prefab; e.g.
    /// prefabs typed [Ceiling, Floor] asked for FloorAndCeiling return the Ceiling one because it
    /// comes first. Null entries are logged and skipped, and no match gives null.
    /// </summary>
    public Block GetBlockPrefab(DPS type)
    {
        if (blockPrefabs == null || blockPrefabs.Length == 0)
            return null;

        if (type == DPS.GoldSnapping)
            return blockPrefabs[0];

        for (int i = 0; i < blockPrefabs.Length; i++)
        {
            if (blockPrefabs[i] == null)
            {
                Debug.LogError("Blockprefab is null");
                continue;
            }

            DPS snapType = blockPrefabs[i].dpsType;

            if (snapType == type || (type == DPS.FloorAndCeiling && (snapType == DPS.Ceiling || snapType == DPS.Floor)))
                return blockPrefabs[i];
        }
        return null;
    }
    public Block[] GetBlockPrefabs()
    {
        // Returns the stored array itself, so changes to it alter this settings object.
        return blockPrefabs;
    }

    [Serializable]
    public class Upgrade
    {
        public Item_Base woodVersion;
        public Item_Base thatchVersion;
        public Item_Base tier3Version;

        public bool HasUpgrades()
        {
            return woodVersion != null || thatchVersion != null || tier3Version != null;
        }
        /// <summary>
        /// Chooses by the given item's UniqueIndex: 546 gives woodVersion, 547 thatchVersion and
        /// 548 tier3Version; any other item, a null item or an unset target gives null.
        /// </summary>
        public Item_Base GetNewItemFromUpgradeItem(Item_Base buildableItem)
        {
            if (buildableItem != null)
            {
                switch (buildableItem.UniqueIndex)
                {
                    case 546:
                        return woodVersion;
                    case 547:
                        return thatchVersion;
                    case 548:
                        return tier3Version;
                    default:
                        break;
                }
            }
            return null;
        }
    }
}
