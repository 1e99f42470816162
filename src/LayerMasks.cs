/*
 * Bit masks of the Block and Item layers, each with a single bit at the layer's number.
 */
using UnityEngine;

public static class LayerMasks
{
	public static readonly int MASK_Block = 1 << LayerMask.NameToLayer("Block");

	public static readonly int MASK_Item = 1 << LayerMask.NameToLayer("Item");
}
