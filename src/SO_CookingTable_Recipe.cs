/*
 * A cooking recipe asset exposing its type, result and cost read-only; it counts as valid only
 * with a result and at least one cost entry.
 */
using UnityEngine;

public class SO_CookingTable_Recipe : ScriptableObject
{
	[SerializeField]
	private CookingRecipeType recipeType;

	[SerializeField]
	private Item_Base result;

	[SerializeField]
	private CostMultiple[] recipeCost;

	public bool IsValid => result != null && recipeCost.Length > 0;

	public Item_Base Result => result;

	public CookingRecipeType RecipeType => recipeType;

	public CostMultiple[] RecipeCost => recipeCost;
}
