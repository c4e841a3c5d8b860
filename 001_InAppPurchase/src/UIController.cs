using UnityEngine;

/// <summary>
/// The scene's UI root: the dialogs, and the loading screen that it last showed.
/// </summary>
public class UIController : MonoBehaviour
{
    public enum Loader
    {
        Initiate
    }

    public static UIController instance;

    public DialogManager dialogManager;

    public Loader? loadingScreenFade { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public void ShowLoadingScreenFade(Loader loader)
    {
        loadingScreenFade = loader;
    }
}
