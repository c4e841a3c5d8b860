/*
 * Holds inspector references for presenting super moves on a left and a right side: holders, tween
 * limits, prefabs, sounds, position tweens and labels. Explode and OblivionDisk both forward their
 * characters and show-off data to SuperMoveShowOff and differ only in the inverted flag. Move
 * tweens a transform's local position to a target's.
 */
using UnityEngine;
using UnityUtilities;

public class SuperMoveShowOffModule : UIModule
{
    [SerializeField] private Transform leftSupermovePresentationHolder;
    [SerializeField] private Transform rightSupermovePresentationHolder;
    [SerializeField] private Transform leftSupermoveHolder;
    [SerializeField] private Transform rightSupermoveHolder;
    [SerializeField] private Transform supermovedrawTweenLimitleft;
    [SerializeField] private Transform supermovedrawTweenLimitright;
    [SerializeField] private GameObject explosionPrefab;
    [SerializeField] private SuperMove rockPrefab;
    [SerializeField] private SuperMove paperPrefab;
    [SerializeField] private SuperMove scissorPrefab;

    [SerializeField] private AudioClip _superMoveAppearSound;
    [SerializeField] private AudioClip _superMoveExplodeSound;
    [SerializeField] private AudioClip _burningFlareSound;

    private ParticleSystem explosion;
    private AbstractPool<SuperMove> supermovePool;

    [SerializeField] private TweenPosition LeftTween;
    [SerializeField] private TweenPosition RightTween;
    [SerializeField] private UILabel superMoveLeftDmg;
    [SerializeField] private UILabel superMoveRightDmg;
    [SerializeField] private UILabel superMoveLeftName;
    [SerializeField] private UILabel superMoveRightName;

    private float _timeAfterEndAnimationClipStartsToPlayFallSound;

    public override void Init()
    {
    }

    void Move(TweenPosition tween, Transform to, float duration)
    {
        // from is captured before the transform is snapped to the target, so the tween runs from
        // the old spot to the new one. With Linear, the SoftSlideInX curve alone shapes the
        // easing.
        tween.from = tween.transform.localPosition;
        tween.to = to.localPosition;
        tween.method = UITweener.Method.Linear;
        tween.duration = duration;
        tween.transform.localPosition = to.localPosition;
        tween.animationCurve = AnimationCurves.Get("SoftSlideInX");
        tween.Play(true);
    }

    /// <summary>
    /// Passes inverted = false, while OblivionDisk passes true.
    /// </summary>
    void Explode(Character charac1, Character charac2, CharacterRoundLogic.SuperMoveShowOff supermoveShowOff)
    {
        SuperMoveShowOff(charac1, charac2, supermoveShowOff, false);
    }

    void OblivionDisk(Character charac1, Character charac2, CharacterRoundLogic.SuperMoveShowOff supermoveShowOff)
    {
        SuperMoveShowOff(charac1, charac2, supermoveShowOff, true);
    }

    void SuperMoveShowOff(Character charac1, Character charac2, CharacterRoundLogic.SuperMoveShowOff supermoveShowOff, bool inverted)
    {
    }
}
