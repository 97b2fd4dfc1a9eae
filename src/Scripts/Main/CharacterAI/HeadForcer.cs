/*
 * Holds a ragdoll upright on every physics step. While a downward ray from this body finds ground
 * within lenght units, health is above zero and both upper legs are active parts, it lifts this
 * body and pulls gyro down. Once both legs are inactive, it runs a one-time collapse that enables
 * the limits on the hinge of gyro's first child and turns off gyro's spring joints.
 */
using UnityEngine;

public class HeadForcer : MonoBehaviour
{
    [SerializeField]
    private LayerMask worldMask;

    [SerializeField]
    private Rigidbody2D gyro;

    private Rigidbody2D rb;
    [SerializeField]
    private CharacterParts charParts;

    private BodyPart leftLeg;
    private BodyPart rightLeg;
    private bool over;

    [SerializeField]
    private float forceAmount = 5000f;

    [SerializeField]
    private float lenght = 5f;

    [SerializeField]
    private float gyroForceAmount = 1000f;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();

        leftLeg = charParts.leftLegUpper.GetComponent<BodyPart>();
        rightLeg = charParts.rightLegUpper.GetComponent<BodyPart>();
    }

    void FixedUpdate()
    {
        RaycastHit2D hit = Physics2D.Raycast(transform.position, Vector2.down, lenght, worldMask);

        if (hit.collider && StartMachine.instance.health > 0f && leftLeg.activedPart && rightLeg.activedPart)
        {
            float distance = Vector3.Distance(transform.position, hit.point);

            // The lift grows with the gap to the ground: a gap of 2 units with forceAmount 5000
            // gives an upward force of 10000.
            rb.AddForce(Vector2.up * distance * forceAmount);

            gyro.AddForce(Vector2.down * gyroForceAmount);

            Debug.DrawLine(transform.position, hit.point);
        }
        else
        {
            Debug.DrawRay(transform.position, Vector2.down * lenght);

            // The over flag makes this collapse run only once, and a missed ray by itself does not
            // start it.
            if (!over && !leftLeg.activedPart && !rightLeg.activedPart)
            {
                over = true;
                gyro.gameObject.transform.GetChild(0).GetComponent<HingeJoint2D>().useLimits = true;

                SpringJoint2D[] joints = gyro.gameObject.GetComponents<SpringJoint2D>();

                foreach (SpringJoint2D item in joints)
                {
                    item.enabled = false;
                }
            }
        }
    }
}
