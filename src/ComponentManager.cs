/// <summary>
/// One static slot per type, holding that type's registered instance; a later set replaces it.
/// </summary>
public static class ComponentManager<T>
{
	public static T Value { get; set; }
}
