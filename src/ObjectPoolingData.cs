/*
 * Pooling configuration asset that pairs each prefab with an initial pool size count.
 */
using UnityEngine;

[System.Serializable]
public class ObjectPoolingData : ScriptableObject {
    public PooledObject[] objectPrefabs;


}

[System.Serializable]
public class PooledObject
{
    public GameObject Prefab;
    public int initialPoolSize;
}
