/// <summary>
/// The scene object on which code that is not a MonoBehaviour runs its coroutines.
/// </summary>
public class ChampsMonoBehaviourCallbackHandler : MonoBehaviourSingleton<ChampsMonoBehaviourCallbackHandler>
{
    /// <summary>
    /// Gives the base singleton's instance under a capitalised name.
    /// </summary>
    public static ChampsMonoBehaviourCallbackHandler Instance
    {
        get { return instance; }
    }
}
