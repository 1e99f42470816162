/// <summary>
/// Equipment slot kinds; no values are defined.
/// </summary>
public enum EquipSlotType
{
}
