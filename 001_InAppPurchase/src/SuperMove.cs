/*
 * Plays clips on a child Animation and owns a burn particle effect. Awake must run before Animate,
 * Reset or Explode, because it caches the Animation and creates the effect. Animate runs a
 * coroutine that plays a clip, waits for its length and then calls back.
 */
using System.Collections;
using System;
using UnityEngine;

public class SuperMove : MonoBehaviour
{
    [SerializeField] private Transform topLeft;
    [SerializeField] private Transform topRight;
    [SerializeField] private Transform bottomLeft;
    [SerializeField] private Transform bottomRight;
    [SerializeField] private GameObject halo;
    [SerializeField] public AnimationClip enteringSceneClip;
    [SerializeField] public AnimationClip chargingClip;
    [SerializeField] public AnimationClip travelClip;
    [SerializeField] public AnimationClip endClip;
    [NonSerialized] public Transform cachedTransform;
    [SerializeField] private GameObject burnEffectPrefab;
    [SerializeField] public Transform holder;

    Animation _animation;
    [NonSerialized] public ParticleSystem burneffect;
    TweenTransform tweenTransform;

    public void Awake()
    {
        cachedTransform = transform;

        _animation = GetComponentInChildren<Animation>();

        halo.SetActive(false);
        // The effect is spawned at the world origin, parented to this object and placed at local
        // (0, -0.58), so it moves with this transform.
        burneffect = ((GameObject)Instantiate(burnEffectPrefab, Vector3.zero, Quaternion.identity)).GetComponent<ParticleSystem>();
        burneffect.gameObject.SetActive(false);
        burneffect.transform.SetParent(transform);
        burneffect.transform.localPosition = new Vector3(0, -0.58f);
    }

    public void Animate(AnimationClip clip, Action onFinishAction = null)
    {
        StartCoroutine(AnimateClip(clip, onFinishAction));
    }

    IEnumerator AnimateClip(AnimationClip clip, Action finishCallback)
    {
        _animation.clip = clip;
        _animation.Play();
        // WaitForSeconds uses scaled time. Each Animate call runs its own coroutine, which clears
        // the clip after its callback once its own wait ends.
        yield return new WaitForSeconds(clip.length);
        if (finishCallback != null)
            finishCallback();
        _animation.clip = null;
    }

    public void Reset()
    {
        _animation.Stop();
        Animate(enteringSceneClip, null);
    }

    /// <summary>
    /// Stops the particles and the animation but not running Animate coroutines, so pending finish
    /// callbacks still fire.
    /// </summary>
    public void Explode()
    {
        halo.SetActive(false);
        burneffect.Clear();
        burneffect.Stop();
        _animation.Stop();
    }
}
