/*
 * Each time the object is enabled, schedules its release back to PoolManager after returnDelay
 * seconds, two by default.
 */
using UnityEngine;

public class PoolReturner : MonoBehaviour
{
    [SerializeField]
    private float returnDelay = 2f;

    private void OnEnable()
    {
        Invoke("ReturnToPool", returnDelay);
    }

    private void ReturnToPool()
    {
        PoolManager.ReleaseObject(gameObject);
    }
}
