/*
 * A world object that grants an amount of one item when picked up, unless pickup is disabled.
 */
using UnityEngine;

public class PickupItem : MonoBehaviour
{
	public bool canBePickedUp = true;

	public Item_Base item;

	public int amount = 1;
}
