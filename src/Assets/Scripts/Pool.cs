/*
 * On Start, pre-creates pooled instances through PoolManager: ten each of the two blood prefabs
 * and two of the confety prefab.
 */
using UnityEngine;

public class Pool : MonoBehaviour
{
    [SerializeField]
    private GameObject blood;
    [SerializeField]
    private GameObject lqBlood;
    [SerializeField]
    private GameObject confety;

    private void Start()
    {
        PoolManager.WarmPool(blood, 10);
        PoolManager.WarmPool(lqBlood, 10);
        PoolManager.WarmPool(confety, 2);
    }
}
