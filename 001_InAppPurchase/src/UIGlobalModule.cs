using UnityEngine;

/// <summary>
/// A screen of its own (the store, pop-ups) that is set up once, then shown and hidden.
/// </summary>
public class UIGlobalModule : MonoBehaviour
{
    public bool IsInit { get; set; }

    public virtual void Init()
    {
        IsInit = true;
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void Hide()
    {
        gameObject.SetActive(false);
    }

    public void Open(bool animated)
    {
        Show();
    }

    public void Close()
    {
        Hide();
    }
}
