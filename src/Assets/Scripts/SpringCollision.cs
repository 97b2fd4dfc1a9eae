/*
 * Acts as a spring. When an object on layer 8 hits it, it plays SpringAnim and pushes that body
 * with a force of 20000 along a direction taken from this object's z rotation. It then ignores
 * further hits for half a second.
 */
using System.Collections;
using UnityEngine;
using System;
public class SpringCollision : MonoBehaviour
{
    bool end;
    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.layer == 8 && end!=true)
        {
            Debug.Log("CollisionSpring");
            gameObject.GetComponent<Animator>().Play("SpringAnim");
            // Up to 180 degrees, x is -z/180 and y is 1 - z/90. At z = 0 the push goes straight
            // up; at z = 90 it is (-0.5, 0), to the left. The object's z position is included as a
            // third component before normalizing.
            if (transform.eulerAngles.z <= 180)
            {
                Debug.Log(transform.eulerAngles.z);
                col.rigidbody.AddForce(new Vector3(transform.eulerAngles.z/ 180f * -1, 1 - Math.Abs(transform.eulerAngles.z) / 90, transform.position.z).normalized *20000);
                end = true;
                StartCoroutine(IRestartSpring());
            }
            else
            {
                // Above 180 degrees, x is z/180 and y is z/270. For example, z = 270 gives (1.5,
                // 1) before normalizing.
                col.rigidbody.AddForce(new Vector3(transform.eulerAngles.z / 180f, transform.eulerAngles.z / 270, transform.position.z).normalized * 20000);
                end = true;
                StartCoroutine(IRestartSpring());
            }
        }
    }
    /// <summary>
    /// Context menu entry that plays the animation from the inspector without a collision.
    /// </summary>
    [ContextMenu("Test")]
    public void Test()
    {
        gameObject.GetComponent<Animator>().Play("SpringAnim");
    }
    IEnumerator IRestartSpring()
    {
        // Half a second of scaled time, after which the spring responds to hits again.
        yield return new WaitForSeconds(0.5f);
        end = false;
        yield return null;
    }
}
