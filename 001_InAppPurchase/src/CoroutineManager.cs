/// <summary>
/// The scene object that runs coroutines for objects that may go inactive before they end.
/// </summary>
public class CoroutineManager : MonoBehaviourSingleton<CoroutineManager>
{
    /// <summary>
    /// Other code here starts its coroutines, and the loader's callback, on this instance.
    /// </summary>
    public static CoroutineManager Instance
    {
        get { return instance; }
    }
}
