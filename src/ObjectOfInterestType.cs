/// <summary>
/// Kinds of places registered with the object manager for lookup.
/// </summary>
public enum ObjectOfInterestType
{
	Island,
	Station
}
