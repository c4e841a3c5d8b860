/*
 * A UI module for a challenge list inside a scroll view, with serialized references to a login
 * button, friend and login labels, and a row prefab. Every method body in this class is empty, so
 * Init, Show, RefreshList, Hide and the click handlers have no effect.
 */
using System;

using UnityEngine;

public class GameSelectionChallengesList : UIModule
{
    [SerializeField]
    public ScrollView scrollview;

    [SerializeField]
    public UIPanel scrollviewPanel;

    [SerializeField]
    private GameObject loginBtn;

    [SerializeField]
    private UILabel friendsFirstLinelabel;

    [SerializeField]
    private UILabel friendsSecondLinelabel;

    [SerializeField]
    private UILabel loginToFaceBooklabel;

    [SerializeField]
    private OpponentRoundItem OpponentRoundPrefab;

    private ChallengeCategory _currentCategoryDisplayed;

    /// <summary>
    /// A public delegate field that any caller can assign or invoke, and that this class never
    /// invokes itself.
    /// </summary>
    public System.Action OnListRefresh;

    public override void Init()
    {
    }

    public void Respond(Challenge challenge, ClickState clickstate)
    {
    }

    public void ChallengeClick(Challenge challenge, DownloadResult result, ClickState clickstate)
    {
    }

    private void CheckIfEmpty()
    {
    }

    /// <summary>
    /// When no argument is given, clear defaults to true.
    /// </summary>
    public void RefreshList(bool clear = true)
    {
    }

    public void Show(ChallengeCategory category)
    {
    }

    public override void Hide()
    {
    }
}
