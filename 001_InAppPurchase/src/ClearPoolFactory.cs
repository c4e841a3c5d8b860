using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives the one pool of each item type, kept on a scene object with a TPool component.
/// </summary>
public static class ClearPoolFactory
{
    static readonly Dictionary<Type, object> _pools = new Dictionary<Type, object>();

    public static AbstractPool<T> GetPoolManagerInstance<T, TPool>() where T : Component where TPool : Component
    {
        object pool;
        if (!_pools.TryGetValue(typeof(T), out pool))
            _pools[typeof(T)] = pool = new Pool<T>(new GameObject(typeof(T).Name + " pool").AddComponent<TPool>().transform);
        return (AbstractPool<T>)pool;
    }

    class Pool<T> : AbstractPool<T> where T : Component
    {
        readonly Transform _holder;

        public Pool(Transform holder)
        {
            _holder = holder;
        }
    }
}
