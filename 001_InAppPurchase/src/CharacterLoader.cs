using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Loads a fighter's model, a blank object named after the fighter.
/// </summary>
public class CharacterLoader
{
    public enum LoadMode
    {
        JOURNEY
    }

    public class BasicLoadOptions
    {
        public bool mirrored;
        public Transform[] params_mask;
        public RewardChestData.CharacterID fighterId;
        public int rewardchestid;
        public int outFitId;
        public bool serverRank;
        public bool shopCharacters;
        public Action<AllFightersObject> callback;
    }

    /// <summary>A loaded fighter.</summary>
    public class AllFightersObject : MonoBehaviour
    {
        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>Calls back on the next frame, as a load would.</summary>
    public void Load(LoadMode mode, BasicLoadOptions options)
    {
        // The callback never runs within this call. It runs a frame later on the coroutine
        // manager, which keeps running when the caller goes inactive.
        CoroutineManager.Instance.StartCoroutine(LoadNextFrame(options));
    }

    IEnumerator LoadNextFrame(BasicLoadOptions options)
    {
        yield return null;
        AllFightersObject fighter = new GameObject(options.fighterId + " model").AddComponent<AllFightersObject>();
        // Mirrored flips the x scale to -1, so the model faces the other way; y and z stay 1.
        fighter.transform.localScale = new Vector3(options.mirrored ? -1f : 1f, 1f, 1f);
        // The callback must be set, because it is called without a null check.
        options.callback(fighter);
    }
}
