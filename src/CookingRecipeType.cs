/// <summary>
/// The two cooking table kinds: pot and blender.
/// </summary>
public enum CookingRecipeType
{
	CookingPot,
	Blender
}
