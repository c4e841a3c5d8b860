using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Gives the one pool of each item type on each layer. Its templates are the children of the scene's TPool object
/// on that layer.
/// </summary>
public static class ClearPoolFactory
{
    static readonly Dictionary<string, object> _pools = new Dictionary<string, object>();

    public static AbstractPool<T> GetPoolManagerInstance<T, TPool>(int layer = 0) where T : Component where TPool : Component
    {
        object pool;
        string key = typeof(T).Name + layer;
        if (!_pools.TryGetValue(key, out pool))
        {
            TPool holder = UnityEngine.Object.FindObjectsOfType<TPool>().First(h => h.gameObject.layer == layer);
            _pools[key] = pool = new Pool<T>(holder.transform);
        }
        return (AbstractPool<T>)pool;
    }

    class Pool<T> : AbstractPool<T> where T : Component
    {
        public Pool(Transform holder)
        {
            this.holder = holder;
            foreach (Transform child in holder)
            {
                T template = child.GetComponent<T>();
                if (template != null)
                    templates.Add(template);
            }
        }
    }
}
