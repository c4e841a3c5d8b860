/*
 * Runs the OnUpdate subscribers and steps the registered loops each frame, keeping one loop per
 * id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Steps the action loops of objects that are not updated themselves, each frame.
/// </summary>
public class UpdateHandler : MonoBehaviourSingleton<UpdateHandler>
{
    readonly Dictionary<int, ActionLoop> _loops = new Dictionary<int, ActionLoop>();

    public event Action OnUpdate;

    public void AddActionLooper(int id, ActionLoop loop)
    {
        // Registering under an existing id replaces the earlier loop.
        _loops[id] = loop;
    }

    public void RemoveActionLooper(int id)
    {
        _loops.Remove(id);
    }

    void Update()
    {
        if (OnUpdate != null)
            OnUpdate();
        // A snapshot is iterated so that steps may add or remove loops. A loop whose Step returns
        // true is removed only if it still holds its id.
        foreach (KeyValuePair<int, ActionLoop> loop in new List<KeyValuePair<int, ActionLoop>>(_loops))
            if (loop.Value.Step() && _loops.ContainsKey(loop.Key) && _loops[loop.Key] == loop.Value)
                _loops.Remove(loop.Key);
    }
}
