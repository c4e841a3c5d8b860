/*
 * Shows a character-unlock panel with the character's localized name and an icon taken from a pool
 * keyed by character type. Init must run first because it creates the pool, and Close deactivates
 * the object and returns the icon to the pool.
 */
using System;
using UnityEngine;
using UnityUtilities;

public class UnlockCharacterModule : UIGlobalModule
{
    [SerializeField] private UILabel unlockedLabel;
    [SerializeField] private GameObject IconHolder;
    [SerializeField] private UILabel characterNameLabel;

    [SerializeField] private SuperMove rockPrefab;
    [SerializeField] private SuperMove paperPrefab;
    [SerializeField] private SuperMove scissorPrefab;

    [SerializeField] private SlideInSlideOutUI slideInSlideOutUi;

    private AbstractPool<SuperMove> iconPool;
    private SuperMove shownIcon;

    public override void Init()
    {
        if (!IsInit)
        {
            IsInit = true;

            iconPool = new KeyedPool<SuperMove, Type>(
                new presets.PreInstPrefab(rockPrefab.gameObject),
                new presets.PreInstPrefab(paperPrefab.gameObject),
                new presets.PreInstPrefab(scissorPrefab.gameObject)
                );

            // Removing before adding keeps exactly one subscription even if this block runs again.
            slideInSlideOutUi.OnStateChanged -= UnlockCharacterSlideInOutTween;
            slideInSlideOutUi.OnStateChanged += UnlockCharacterSlideInOutTween;
        }
    }

    public void Show(CharacterData characterdata)
    {
        slideInSlideOutUi.On();

        characterNameLabel.text = Localization.Get(characterdata.characterNameTerm);

        SuperMove spawned = null;

        // The pool key is RockCharacter for Earth, PaperCharacter for Fire and ScissorsCharacter
        // for Shadow. Any other color leaves spawned null, and SetParent then throws.
        if (characterdata.color == CharacterColor.Earth) spawned = iconPool.Spawn(typeof(RockCharacter));
        if (characterdata.color == CharacterColor.Fire) spawned = iconPool.Spawn(typeof(PaperCharacter));
        if (characterdata.color == CharacterColor.Shadow) spawned = iconPool.Spawn(typeof(ScissorsCharacter));
        spawned.transform.SetParent(IconHolder.transform);
        shownIcon = spawned;
    }

    public void Open(System.Action done = null)
    {
    }

    public void Close(System.Action done = null)
    {
        gameObject.SetActive(false);
        if (shownIcon != null)
            iconPool.Recycle(shownIcon);
        // shownIcon is cleared after recycling, so a second Close does not recycle the same icon
        // again.
        shownIcon = null;
        if (done != null)
            done();
    }

    void UnlockCharacterSlideInOutTween(Tweener.InternalState state, float factor)
    {
    }
}
