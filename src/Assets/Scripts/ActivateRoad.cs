/*
 * Any collision with this object switches the assigned road Rigidbody2D to kinematic.
 */
using UnityEngine;

public class ActivateRoad : MonoBehaviour {
    [SerializeField]
    Rigidbody2D road;

    void OnCollisionEnter2D(Collision2D collision)
    {
        road.bodyType = RigidbodyType2D.Kinematic;
    }
}
