using System.Linq;
using UnityEngine;

/// <summary>
/// The one T of the scene, made when there is none.
/// </summary>
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance
    {
        get { return FindObjectsOfType<T>().FirstOrDefault() ?? new GameObject(typeof(T).Name).AddComponent<T>(); }
    }
}
