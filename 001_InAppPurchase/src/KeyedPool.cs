using UnityEngine;

/// <summary>
/// A pool of the prefabs given, each found by a key: the type of a component that it carries (see Spawn).
/// </summary>
public class KeyedPool<T, TKey> : AbstractPool<T> where T : Component
{
    public KeyedPool(params presets.PreInstPrefab[] prefabs)
    {
        foreach (presets.PreInstPrefab prefab in prefabs)
            templates.Add(prefab.prefab.GetComponent<T>());
    }
}
