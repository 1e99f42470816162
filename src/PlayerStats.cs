/*
 * Gives each player a buff manager of its own.
 */
using UnityEngine;

public class PlayerStats : MonoBehaviour
{
	public BuffManager buffManager = new BuffManager();
}
