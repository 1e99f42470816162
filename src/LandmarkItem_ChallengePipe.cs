/*
 * An empty component with no members of its own.
 */
using UnityEngine;

public class LandmarkItem_ChallengePipe : MonoBehaviour
{
}
