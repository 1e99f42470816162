/*
 * A marker component for treasure spots, found by the treasure point manager.
 */
using UnityEngine;

public class TreasurePoint : MonoBehaviour
{
}
