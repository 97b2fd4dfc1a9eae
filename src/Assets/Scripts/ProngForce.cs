/*
 * When an object on the Player layer collides, pushes it directly away from this object with the
 * set force and subtracts damage from its BodyPart health.
 */
using UnityEngine;

public class ProngForce : MonoBehaviour {

    [SerializeField]
    private int damage = 10;
    [SerializeField]
    private int force = 20000;
    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            col.rigidbody.AddForce((col.transform.position - transform.position).normalized * force);
            // The colliding object must have a BodyPart component for the damage to apply.
            col.gameObject.GetComponent<BodyPart>().health -= damage;
        }
    }
}
