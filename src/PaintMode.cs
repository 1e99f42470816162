/// <summary>
/// Enum of paint modes; it declares no values.
/// </summary>
public enum PaintMode
{
}
