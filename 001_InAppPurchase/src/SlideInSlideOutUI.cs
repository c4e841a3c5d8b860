using UnityEngine;

/// <summary>
/// A pop-up part that slides on with the game's Tweener, telling its state and factor as it goes; off again, it
/// deactivates itself when hideAndDeactivate is set.
/// </summary>
public class SlideInSlideOutUI : MonoBehaviour
{
    public delegate void StateChanged(Tweener.InternalState state, float factor);

    [SerializeField] private Vector3 hiddenOffset = new Vector3(0f, -400f, 0f);
    [SerializeField] private float duration = 0.3f;

    Vector3 _shownPosition;
    Tweener _tweener;

    public event StateChanged OnStateChanged;

    public bool hideAndDeactivate { get; set; }

    void Awake()
    {
        _shownPosition = transform.localPosition;
    }

    public void On()
    {
        gameObject.SetActive(true);
        Slide(0f, 1f);
    }

    public void Off()
    {
        Slide(1f, 0f);
    }

    void Slide(float from, float to)
    {
        if (_tweener)
            _tweener.Destroy();
        _tweener = gameObject.Tween("SlideInSlideOutUI", duration, (state, factor) =>
        {
            transform.localPosition = _shownPosition + hiddenOffset * (1f - (from + (to - from) * factor));
            if (OnStateChanged != null)
                OnStateChanged(state, factor);
        }, state =>
        {
            if (to == 0f && hideAndDeactivate && state == Tweener.InternalState.FinishedByReachingToDestination)
                gameObject.SetActive(false);
        });
    }
}
