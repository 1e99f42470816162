using UnityEngine;

/// <summary>
/// An item asset: its index, its name (the asset's name), how many uses it holds, and the settings
/// that every instance of it copies.
/// </summary>
public class Item_Base : ScriptableObject
{
	[SerializeField]
	private int uniqueIndex;

	[SerializeField]
	private int maxUses = 1;

	public ItemInstance_Cookable settings_cookable;

	public ItemInstance_Consumeable settings_consumeable;

	public ItemInstance_Usable settings_usable;

	public ItemInstance_Inventory settings_Inventory;

	public ItemInstance_Buildable settings_buildable;

	public ItemInstance_Equipment settings_equipment;

	public ItemInstance_Recipe settings_recipe;

	public int UniqueIndex => uniqueIndex;

	public string UniqueName => name;

	public int MaxUses => maxUses;
}
