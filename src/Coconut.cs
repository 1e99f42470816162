/*
 * Holds a coconut frozen on its tree at local height 2.7 until DropFromTree turns on physics and
 * lets it be picked up.
 */
using UnityEngine;

public class Coconut : MonoBehaviour
{
    // Reference
    private Rigidbody body;
    private PickupItem pickup;



    void Start()
    {
        body = GetComponent<Rigidbody>();
        pickup = GetComponent<PickupItem>();
        body.isKinematic = true;

        transform.localPosition = new Vector3(transform.localPosition.x, 2.7f, transform.localPosition.z);
    }

    public void DropFromTree()
    {
        body.isKinematic = false;
        pickup.canBePickedUp = true;
    }
}
