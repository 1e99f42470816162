/// <summary>
/// Crafting categories; only Nothing is defined.
/// </summary>
public enum CraftingCategory
{
	Nothing
}
