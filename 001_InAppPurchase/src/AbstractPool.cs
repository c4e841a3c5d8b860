using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out copies of its templates (kept out of view under its holder) and takes them back for reuse.
/// An item handed out goes by its template's name.
/// </summary>
public abstract class AbstractPool<T> : IPoolManager<T> where T : Component
{
    protected readonly List<T> items = new List<T>();
    protected readonly List<T> templates = new List<T>();
    readonly List<T> _recycled = new List<T>();
    protected Transform holder;

    /// <summary>A copy of the template of that name.</summary>
    public T Next(string name)
    {
        return Take(templates.Find(template => template.name == name));
    }

    /// <summary>A copy of the template that carries a component of that type.</summary>
    public T Spawn(System.Type componentType)
    {
        return Next(templates.Find(template => template.GetComponent(componentType) != null).name);
    }

    /// <summary>A copy of the template at that place among the pool's templates.</summary>
    public T GetPooledJourneyItem(int index)
    {
        return Take(templates[index]);
    }

    /// <summary>A copy of the first template that is drawn as a sprite.</summary>
    public T GetPooledUISprite()
    {
        return Take(templates.Find(template => template.GetComponent<UISprite>() != null));
    }

    public void Recycle(T item)
    {
        item.gameObject.SetActive(false);
        item.transform.SetParent(holder);
        items.Remove(item);
        _recycled.Add(item);
    }

    public void ShowAll()
    {
        foreach (T item in items)
            item.gameObject.SetActive(true);
    }

    T Take(T template)
    {
        T item = _recycled.Find(recycled => recycled.name == template.name);
        if (item != null)
            _recycled.Remove(item);
        else
        {
            item = Object.Instantiate(template);
            item.name = template.name;
        }
        item.gameObject.SetActive(true);
        items.Add(item);
        return item;
    }
}
