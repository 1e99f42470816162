/// <summary>
/// Kinds of food form; no values are defined.
/// </summary>
public enum FoodForm
{
}
