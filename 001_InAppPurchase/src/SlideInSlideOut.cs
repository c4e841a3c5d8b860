using System;
using UnityEngine;

/// <summary>
/// A panel that slides into view from an offset and out again. Its InternalState is Starting while it slides in,
/// Started when in, StartingToEnd while it slides out and Ended when out; OnStateChanged tells each change.
/// </summary>
public class SlideInSlideOut : MonoBehaviour
{
    public enum State
    {
        Off,
        On,
        SlidingIn,
        SlidingOut
    }

    [SerializeField] private Vector3 hiddenOffset = new Vector3(0f, 300f, 0f);
    [SerializeField] private float duration = 0.25f;

    Vector3 _shownPosition;
    float _factor;
    Action _tweeningFinished;

    public event Action<Tweener.InternalState> OnStateChanged;

    Tweener.InternalState _internalState = Tweener.InternalState.Ended;

    public Tweener.InternalState InternalState
    {
        get { return _internalState; }
        private set { _internalState = value; }
    }

    public State currentState
    {
        get
        {
            switch (InternalState)
            {
                case Tweener.InternalState.Starting: return State.SlidingIn;
                case Tweener.InternalState.Started: return State.On;
                case Tweener.InternalState.StartingToEnd: return State.SlidingOut;
                default: return State.Off;
            }
        }
    }

    void Awake()
    {
        _shownPosition = transform.localPosition;
        Place();
    }

    /// <summary>Puts the panel at rest where the state begins: Starting begins out of view, StartingToEnd in view.</summary>
    public void SetOpenState(Tweener.InternalState state)
    {
        InternalState = state == Tweener.InternalState.Starting ? Tweener.InternalState.Ended : state == Tweener.InternalState.StartingToEnd ? Tweener.InternalState.Started : state;
        _factor = InternalState == Tweener.InternalState.Started ? 1f : 0f;
        Place();
    }

    /// <summary>The panel's object is active unless the state is Ended.</summary>
    public void SetActive(Tweener.InternalState state)
    {
        gameObject.SetActive(state != Tweener.InternalState.Ended);
    }

    /// <summary>Every callback set before the slide ends runs once when it ends.</summary>
    public void SetTweeningFinishedCallback(Action callback)
    {
        _tweeningFinished += callback;
    }

    public void SlideIn()
    {
        gameObject.SetActive(true);
        Change(Tweener.InternalState.Starting);
    }

    public void SlideOut()
    {
        Change(Tweener.InternalState.StartingToEnd);
    }

    public void Show()
    {
        ShowAndDontSaveState();
    }

    public void Hide()
    {
        HideAndDontSaveState();
    }

    /// <summary>Slides in unless it is in or coming in.</summary>
    public void ShowAndDontSaveState()
    {
        if (currentState == State.Off || currentState == State.SlidingOut)
            SlideIn();
    }

    /// <summary>Slides out unless it is out or going out.</summary>
    public void HideAndDontSaveState()
    {
        if (currentState == State.On || currentState == State.SlidingIn)
            SlideOut();
    }

    void Update()
    {
        bool sliding = InternalState == Tweener.InternalState.Starting || InternalState == Tweener.InternalState.StartingToEnd;
        if (!sliding)
            return;
        bool slidingIn = InternalState == Tweener.InternalState.Starting;
        _factor = Mathf.Clamp01(_factor + (slidingIn ? 1f : -1f) * Time.deltaTime / duration);
        Place();
        if (_factor == (slidingIn ? 1f : 0f))
        {
            Change(slidingIn ? Tweener.InternalState.Started : Tweener.InternalState.Ended);
            Action finished = _tweeningFinished;
            _tweeningFinished = null;
            if (finished != null)
                finished();
        }
    }

    void Change(Tweener.InternalState state)
    {
        InternalState = state;
        if (OnStateChanged != null)
            OnStateChanged(state);
    }

    void Place()
    {
        transform.localPosition = _shownPosition + hiddenOffset * (1f - _factor);
    }
}
