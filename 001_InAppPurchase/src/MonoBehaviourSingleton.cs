using System.Linq;
using UnityEngine;

/// <summary>
/// The one T of the scene, made when there is none.
/// </summary>
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (!_instance)
                _instance = FindObjectsOfType<T>().FirstOrDefault() ?? new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }
}
