/*
 * An empty component; Program puts it on the raft object.
 */
using UnityEngine;

public class BlockCollisionConsolidator : MonoBehaviour
{
}
