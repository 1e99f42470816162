/*
 * A raft collision component with no members of its own.
 */
using UnityEngine;

public class RaftCollisionManager : MonoBehaviour
{
}
