using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps objects of type T to hand them out again instead of making new ones.
/// </summary>
public abstract class AbstractPool<T> : IPoolManager<T> where T : Component
{
    protected readonly List<T> items = new List<T>();

    public void ShowAll()
    {
        foreach (T item in items)
            item.gameObject.SetActive(true);
    }
}
