using UnityEngine;

/// <summary>
/// The scene object that runs coroutines for objects that may go inactive before they end.
/// </summary>
public class CoroutineManager : MonoBehaviour
{
    static CoroutineManager _instance;

    public static CoroutineManager Instance
    {
        get
        {
            if (!_instance)
                _instance = new GameObject("CoroutineManager").AddComponent<CoroutineManager>();
            return _instance;
        }
    }
}
