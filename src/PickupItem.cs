using UnityEngine;

public class PickupItem : MonoBehaviour
{
	public bool canBePickedUp = true;
}
