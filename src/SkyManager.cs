/// <summary>
/// Global sky settings: reflection resolution, reflection mode and custom environment light flag.
/// </summary>
public static class SkyManager
{
	public static int DesiredReflectionResolution = 128;

	public static GraphicSettings.ReflectionMode ReflectionMode = GraphicSettings.ReflectionMode.Realtime;

	public static bool UsingCustomEnvironmentLight;
}
