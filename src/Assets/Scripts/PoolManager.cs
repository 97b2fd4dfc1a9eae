using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
    private static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static void WarmPool(GameObject prefab, int size)
    {
        for (int i = 0; i < size; i++)
        {
            GameObject obj = Object.Instantiate(prefab);
            obj.SetActive(false);
            GetPool(prefab).Add(obj);
        }
    }

    public static GameObject SpawnObject(GameObject prefab)
    {
        List<GameObject> pool = GetPool(prefab);
        // ReleaseObject only deactivates, so a released object stays in this list and the first
        // inactive one is reused.
        GameObject obj = pool.Find(item => !item.activeSelf);
        if (obj == null)
        {
            obj = Object.Instantiate(prefab);
            pool.Add(obj);
        }
        obj.SetActive(true);
        return obj;
    }

    public static void ReleaseObject(GameObject obj)
    {
        obj.SetActive(false);
    }

    private static List<GameObject> GetPool(GameObject prefab)
    {
        if (!pools.ContainsKey(prefab))
        {
            pools[prefab] = new List<GameObject>();
        }
        // Instances destroyed elsewhere compare equal to null, so they are dropped before every
        // lookup.
        pools[prefab].RemoveAll(item => item == null);
        return pools[prefab];
    }
}
