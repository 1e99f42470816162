/*
 * An inventory slot; it holds a usable item only if its instance exists and is valid.
 */
using System;

[Serializable]
public class Slot
{
	public ItemInstance itemInstance;

	public bool HasValidItemInstance()
	{
		return itemInstance != null && itemInstance.Valid;
	}
}
