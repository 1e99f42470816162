/// <summary>
/// Kinds of food; no values are defined.
/// </summary>
public enum FoodType
{
}
