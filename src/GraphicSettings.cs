/// <summary>
/// Holds the reflection mode kinds: none or realtime.
/// </summary>
public class GraphicSettings
{
	public enum ReflectionMode
	{
		None,
		Realtime
	}
}
