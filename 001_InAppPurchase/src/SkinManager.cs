using UnityEngine;

/// <summary>
/// The skin's effects, each a blank object named after the effect.
/// </summary>
public class SkinManager
{
    static SkinManager _instance;

    public static SkinManager instance
    {
        get { return _instance ?? (_instance = new SkinManager()); }
    }

    GameObject _levelUpEffect;

    public GameObject GetEffectLevelUp()
    {
        // Unity's bool test: a destroyed effect object is made again on the next call.
        if (!_levelUpEffect)
            _levelUpEffect = new GameObject("LevelUpEffect");
        return _levelUpEffect;
    }
}
