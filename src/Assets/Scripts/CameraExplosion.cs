/*
 * The last instance to wake becomes the static instance, and Happy takes the confety object from
 * PoolManager and places it at this object's position.
 */
using UnityEngine;

public class CameraExplosion : MonoBehaviour
{
    public static CameraExplosion instance;

    [SerializeField]
    private GameObject confety;

    void Awake()
    {
        instance = this;
    }

    public void Happy()
    {
        GameObject effect = PoolManager.SpawnObject(confety);
        effect.transform.position = transform.position;
    }
}
