/// <summary>
/// A runtime world event: its asset data and whether it is running.
/// </summary>
public class WorldEvent
{
	public SO_WorldEvent eventData;

	public bool isActive;
}
