using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Gives the one pool of each item type on each layer. Its templates are the children of the scene's TPool object
/// on that layer (a holder is made when the scene has none).
/// </summary>
public static class ClearPoolFactory
{
    static readonly Dictionary<string, object> _pools = new Dictionary<string, object>();

    public static AbstractPool<T> GetPoolManagerInstance<T, TPool>(int layer = 0) where T : Component where TPool : Component
    {
        object pool;
        string key = typeof(T).Name + layer;
        if (!_pools.TryGetValue(key, out pool) || !((Pool<T>)pool).Alive)
        {
            TPool holder = UnityEngine.Object.FindObjectsOfType<TPool>().FirstOrDefault(h => h.gameObject.layer == layer);
            if (holder == null)
            {
                holder = new GameObject(typeof(T).Name + " pool") { layer = layer }.AddComponent<TPool>();
            }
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

        public bool Alive
        {
            get { return holder; }
        }
    }
}
