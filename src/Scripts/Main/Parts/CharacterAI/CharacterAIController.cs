/*
 * Picks where an AI character heads. If no target is set, Awake falls back to the Head child of
 * the Player-tagged object, so such an object must exist, and then starts RandomMove. That
 * coroutine picks movePos, waits 1–3 s, sets moveToTarget, waits 4–7 s and starts itself again,
 * forever. Gizmos show movePos in green while it waits and the target in red afterwards.
 */
using UnityEngine;
using System.Collections;

public class CharacterAIController : MonoBehaviour
{
    public Transform target;

    private CharacterParts charParts;
    private CharacterParams charParams;

    private Vector3 movePos;
    private bool moveToTarget;

    public bool goToCenter;

    void Awake()
    {
        charParts = GetComponent<CharacterParts>();
        charParams = GetComponent<CharacterParams>();

        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player").transform.Find("Head");
        }

        StartCoroutine(RandomMove());
    }

    public void FixedUpdate()
    {
        charParts.leftHandUpper.AddForce(Vector2.up * 10f);
    }

    IEnumerator RandomMove()
    {
        moveToTarget = false;

        if (!goToCenter)
        {
            // The integer Range excludes its maximum, so the offset runs from -15 to 14 in x and
            // from 0 to 14 in y.
            movePos = target.transform.position + new Vector3(Random.Range(-15, 15), Random.Range(0, 15));
        }
        else
        {
            movePos = Vector3.zero;
        }

        yield return new WaitForSeconds(Random.Range(1f, 3f));

        moveToTarget = true;

        yield return new WaitForSeconds(Random.Range(4f, 7f));

        StartCoroutine(RandomMove());
    }

    public void OnDrawGizmos()
    {
        if (!moveToTarget)
        {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(movePos, 0.5f);
        }
        else
        {
            if (target != null)
            {
                Gizmos.color = Color.red;
                Gizmos.DrawWireSphere(target.transform.position, 0.5f);
            }
        }
    }
}
