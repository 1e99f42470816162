/*
 * Empty component base that the network ID manager builds on.
 */
using UnityEngine;

public class MonoBehaviour_Network : MonoBehaviour
{
}
