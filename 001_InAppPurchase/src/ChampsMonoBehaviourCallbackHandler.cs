using UnityEngine;

/// <summary>
/// The scene object on which code that is not a MonoBehaviour runs its coroutines.
/// </summary>
public class ChampsMonoBehaviourCallbackHandler : MonoBehaviour
{
    static ChampsMonoBehaviourCallbackHandler _instance;

    public static ChampsMonoBehaviourCallbackHandler Instance
    {
        get
        {
            if (!_instance)
                _instance = new GameObject("ChampsMonoBehaviourCallbackHandler").AddComponent<ChampsMonoBehaviourCallbackHandler>();
            return _instance;
        }
    }
}
