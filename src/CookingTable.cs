/*
 * A cooking table, marked with the recipe type it uses.
 */
using UnityEngine;

public class CookingTable : MonoBehaviour
{
	public CookingRecipeType cookingType;
}
