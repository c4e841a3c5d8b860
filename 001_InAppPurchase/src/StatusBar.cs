/*
 * Drives a top status bar with a drop-down panel that holds three tabs (journey, missions and
 * settings), plus a currency store panel and an audio panel that follow the drop-down. Init wires
 * the tab clicks, the show/hide button and presses on the dark background. It also fills the
 * store's tabs from package data and hooks the drop-down's state changes so that the other panels,
 * the input blocker and the tab buttons stay in step. Mission-skip payments go through
 * ChampsShopBackend, and the validation result decides whether analytics and receipt backup run or
 * the missions view is told the payment failed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityUtilities;


public class StatusBar : UIGlobalModule
{
    /// <summary>
    /// Alpha given to the dark background sprite when the drop-down is opened.
    /// </summary>
    private const float DARK_BACKGROUN_OPACITY = 0.6f;

    public enum State
    {
        Normal,
        Celebration,
    }

    [Serializable]
    class TabButton
    {
        public GameObject buttonGameObject;
        public UILabel buttonLabel;
        public UISprite buttonSprite;
        [NonSerialized] public UIModule module;
    }

    Currency _currency = null;

    [SerializeField] private string activeSpriteName;
    [SerializeField] private string inactiveSpriteName;

    [SerializeField] private Style activeLabelStyle;
    [SerializeField] private Style inactiveLabelStyle;

    [SerializeField] private SlideInSlideOut statusBarContentslideInSlideOut;

    [SerializeField] private GameObject showHideBtn;

    [SerializeField] private UISprite medalSprite;
    [SerializeField] private UISprite titlePlateSprite;

    [SerializeField] private TabButton journeyBtn;
    [SerializeField] private TabButton missionsBtn;
    [SerializeField] private TabButton settingsBtn;

    /// <summary>
    /// The tab last passed to SetTabButtonActive. The finish callbacks in ShowHideStatusBarContent
    /// and ShowHideCurrencyShop hide this button.
    /// </summary>
    private TabButton _selectedButton;

    public SlideInSlideOut topbarSlideInSlideOut;

    SettingsContent _settingsContent;
    MissionsProgress _missionsProgress;
    JourneyContent _journeyContent;

    [SerializeField] private GameObject contentPlaceHolder;
    [SerializeField] private GameObject topRightHolder;
    [SerializeField] private SlideInSlideOutUI topButtonsHolder;
    [SerializeField] private GameObject darkBackground;
    private UISprite _darkBackgroundSprite;

    [SerializeField] private GameObject _currencyStoreHolder;
    [SerializeField] private SlideInSlideOut currencyStoreSlideInSlideOut;
    private CurrencyStore _currencyStore;

    [SerializeField] private RankProgressSmall rankProgressSmall;
    [SerializeField] private BeltButton beltButton;

    [SerializeField] private GameObject topLeftContainer;
    [SerializeField] private BoxCollider inputBlockerCollider;

    [SerializeField] private AudioClip _medalAddedToStatusBarSound;
    [SerializeField] private AudioClip _medalStartGoingToStatusBarSound;

    /// <summary>
    /// Holds the drop-down, the settings audio panel and the store panel; Init puts all three into
    /// the Starting state together.
    /// </summary>
    private List<SlideInSlideOut> _slideInSlideOuts;

    /// <summary>
    /// Raised for every drop-down state change, after StatusBar has applied its own reaction to
    /// that state.
    /// </summary>
    public event Action<Tweener.InternalState> OnStatusBarContentSlideInSlideOutStateChanged;

    private int originalTitlePlateSpriteWidth = 0;

    /// <summary>
    /// Starts at Normal, the first enum value. Any other value makes ShowHideStatusBarContent
    /// ignore toggle requests.
    /// </summary>
    public State CelebrationState { get; private set; }

    public override void Init()
    {
        // The IsInit guard turns repeated calls into no-ops, so the handlers below are attached
        // only once.
        if (!IsInit)
        {
            IsInit = true;

            beltButton.Init();
            rankProgressSmall.Init();

            RankUpMedal.StatusBar = this;
            // The modules are looked up among contentPlaceHolder's children and cast back into
            // typed fields. The lines after this use them without null checks, so all three
            // components must be present there.
            journeyBtn.module = contentPlaceHolder.GetComponentInChildren<JourneyContent>();
            missionsBtn.module = contentPlaceHolder.GetComponentInChildren<MissionsProgress>();
            settingsBtn.module = contentPlaceHolder.GetComponentInChildren<SettingsContent>();
            _settingsContent = settingsBtn.module as SettingsContent;
            _missionsProgress = missionsBtn.module as MissionsProgress;
            _journeyContent = journeyBtn.module as JourneyContent;

            // Settings volume changes are forwarded to missions progress, and the missions skip
            // button starts the payment in OnSkipButtonPressed.
            _settingsContent.OnEffectsSoundVolumeChanged += _missionsProgress.OnEffectsSoundVolumeChanged;
            _missionsProgress.onSkipButtonPressed += OnSkipButtonPressed;
            // All three buttons share SwitchTab, which tells the tabs apart by the clicked
            // GameObject.
            foreach (var tab in new TabButton[] { journeyBtn, missionsBtn, settingsBtn })
                UIEventListener.Get(tab.buttonGameObject).onClick += SwitchTab;

            _slideInSlideOuts = new List<SlideInSlideOut>
            {
                statusBarContentslideInSlideOut,
                _settingsContent.audioInSlideOut,
                currencyStoreSlideInSlideOut,
            };

            if (showHideBtn != null)
                UIEventListener.Get(showHideBtn).onClick += ShowHideStatusBarContent;

            _currencyStore = _currencyStoreHolder.GetComponent<CurrencyStore>();

            // Adds one store tab per package data entry, in enumeration order.
            foreach (var currencystore in ChampsShopUtils.Instance.PackageData)
            {
                _currencyStore.AddTab(currencystore.GetTabName(), currencystore.GetCurrencyTabData());
            }

            statusBarContentslideInSlideOut.OnStateChanged += StatusBarContentSlideInSlideOutStateChanged;

            foreach (var slidein in _slideInSlideOuts)
            {
                slidein.SetOpenState(Tweener.InternalState.Starting);
                slidein.SetActive(Tweener.InternalState.Starting);
            }

            // Keeps the other panels in step with the drop-down. On Starting, the input blocker is
            // fake-disabled unless mission progress or cinematic mode is running, the audio panel
            // shows without saving its state, and the store opens. On Ended, the blocker is
            // fake-enabled and both panels close. On StartingToEnd, only the panels close.
            statusBarContentslideInSlideOut.OnStateChanged += ((state) =>
            {
                if (state == Tweener.InternalState.Starting)
                {
                    if (!_missionsProgress.MissionProgressInProgress && !_missionsProgress._isInCinematicMode)
                        inputBlockerCollider.FakeDisableIfNotDeactivated();
                    _settingsContent.audioInSlideOut.ShowAndDontSaveState();
                    _currencyStore.Open(false);
                }
                else
                if (state == Tweener.InternalState.Ended)
                {
                    inputBlockerCollider.FakeEnableIfNotActivated();
                    _settingsContent.audioInSlideOut.HideAndDontSaveState();
                    _currencyStore.Close();
                }
                else
                if (state == Tweener.InternalState.StartingToEnd)
                {
                    _settingsContent.audioInSlideOut.HideAndDontSaveState();
                    _currencyStore.Close();
                }
            });

            journeyBtn.module.Init();
            missionsBtn.module.Init();
            settingsBtn.module.Init();

			if (darkBackground != null)
                UIEventListener.Get(darkBackground).SafeAddPressEvent(DarkBackgroundPress);

            _darkBackgroundSprite = darkBackground.GetComponent<UISprite>();
        }
    }

    void SetStaticLabels()
    {
        // Both sprites are taken from the level info for the current total medal count.
        medalSprite.SetSprite(MedalManager.Instance.GetTopBarLevelInfo(_currency.TotalMedals).medalAtlasSpritename);
        titlePlateSprite.SetSprite(MedalManager.Instance.GetTopBarLevelInfo(_currency.TotalMedals).titlePlateAtlasSpritename);
    }

    public void ShowAndAnimateResultIfAny(bool slideIn, Action doneWithMedalResult = null)
    {
        topbarSlideInSlideOut.Show();
        Show();
        CpsData.OldNewMissionData latestMissionData = null;

        // Taking index 0 makes each call consume the oldest queued result. A null or empty list
        // leaves latestMissionData null, and the style then falls back to CinematicStyle.
        if (_missionsProgress.CompletedMissions != null && _missionsProgress.CompletedMissions.Count > 0)
        {
            latestMissionData = _missionsProgress.CompletedMissions[0];
            _missionsProgress.CompletedMissions.RemoveAt(0);
        }

        MissionsProgressItem.CompletedStyle completedStyle = latestMissionData != null ? latestMissionData.completedStyle : MissionsProgressItem.CompletedStyle.CinematicStyle;

        // Shared continuation. With slideIn, the drop-down opens, the medal result runs, and
        // CloseStatusDropDown receives doneWithMedalResult. Without slideIn, the result runs and
        // doneWithMedalResult is called directly if it was given.
        Action startShowingMedals = () =>
        {
            if (slideIn)
            {
                OpenStatusBarContentDropDown(() =>
                {
                    StartGettingMissionsMedalResult(() =>
                    {
                        CloseStatusDropDown(doneWithMedalResult);
                    }, completedStyle);
                });
            }
            else
            {
                StartGettingMissionsMedalResult(() =>
                {
                    if (doneWithMedalResult != null)
                        doneWithMedalResult();
                }, completedStyle);
            }
        };

        // A result that carries a new mission first closes the missions module, then selects
        // journey and shows the old/new pair before medals. Otherwise journey opens, and medals
        // run only while mission progress is in progress; if not, doneWithMedalResult is called.
        if (latestMissionData != null && latestMissionData.newMission != null)
        {
            var missionPair = new OldNewMissionPairData(latestMissionData.oldMission, latestMissionData.newMission);
            missionsBtn.module.Close(() =>
            {
                SetTabButtonActive(journeyBtn);
                _journeyContent.ShowMissionResult(missionPair, startShowingMedals);
            }, false);
        }
        else
        {
            SetTabButtonActive(journeyBtn);
            _journeyContent.Open(() =>
            {
                if (_missionsProgress.MissionProgressInProgress)
                    startShowingMedals();
                else if (doneWithMedalResult != null)
                    doneWithMedalResult();
            });
        }
    }

    /// <summary>
    /// While mission progress is in progress, the missions module opens and shows its result with
    /// the active mission's payout (0 when there is no active mission), then closes and calls done.
    /// Otherwise done is called at once without a check, so it must not be null.
    /// </summary>
    void StartGettingMissionsMedalResult(Action done, MissionsProgressItem.CompletedStyle completedStyle = MissionsProgressItem.CompletedStyle.CinematicStyle)
    {
        if (_missionsProgress.MissionProgressInProgress)
        {
            Action showResult = () =>
            {
                _missionsProgress.ShowResult(() =>
                {
                    missionsBtn.module.Close(true);
                    if (done != null)
                        done();
                }, _missionsProgress.activemission != null ? _missionsProgress.activemission.reward.PayoutAmmount : 0);
            };

            missionsBtn.module.Open(showResult);
        }
        else
            done();
    }

    private void OpenStatusBarContentDropDown(Action done = null)
    {
        if (statusBarContentslideInSlideOut.InternalState != Tweener.InternalState.Started)
        {
            // Started counts as already open, so done runs immediately. Otherwise this callback
            // clears itself before calling done, so later tweens of the panel never call done
            // again.
            statusBarContentslideInSlideOut.SetTweeningFinishedCallback(() =>
            {
                statusBarContentslideInSlideOut.SetTweeningFinishedCallback(null);
                if (done != null)
                    done();
            });

            // SlideIn picks the direction from currentState. The dimmed background's press
            // listener is enabled, so tapping the background calls ShowHideStatusBarContent.
            SlideIn(statusBarContentslideInSlideOut, null);
            DimDarkbackground(Tweener.InternalState.Started, DARK_BACKGROUN_OPACITY);
            UIEventListener.Get(darkBackground).SafeSetEnabled(true);
        }
        else if (done != null)
            done();
    }

    private void CloseStatusDropDown(Action done = null)
    {
        // Mirrors the open method: Ended counts as already closed and calls done at once.
        // Otherwise the same self-clearing callback is set, SlideIn toggles the panel, and the
        // background stops taking presses while keeping its alpha.
        if (statusBarContentslideInSlideOut.InternalState != Tweener.InternalState.Ended)
        {
            statusBarContentslideInSlideOut.SetTweeningFinishedCallback(() =>
            {
                statusBarContentslideInSlideOut.SetTweeningFinishedCallback(null);
                if (done != null)
                    done();
            });

            SlideIn(statusBarContentslideInSlideOut, null);

            UIEventListener.Get(darkBackground).SafeSetEnabled(false);
        }
        else if (done != null)
            done();
    }

    public override void Show()
    {
        base.Show();
        topbarSlideInSlideOut.Show();
        statusBarContentslideInSlideOut.Show();
    }

    private void DimDarkbackground(Tweener.InternalState state, float factor)
    {
        // Only factor is used, as the sprite's alpha.
        _darkBackgroundSprite.alpha = factor;
    }

    public override void Hide()
    {
        topbarSlideInSlideOut.Hide();
        statusBarContentslideInSlideOut.Hide();
        base.Hide();
    }

    /// <summary>
    /// The settings animation is reset first, even when the clicked object matches no tab and the
    /// method logs an error and returns.
    /// </summary>
    void SwitchTab(GameObject go)
    {
        TabButton tabButton = null;
        _settingsContent.ResetAnimation();

        if (journeyBtn.buttonGameObject == go)
            tabButton = journeyBtn;
        else if (missionsBtn.buttonGameObject == go)
            tabButton = missionsBtn;
        else if (settingsBtn.buttonGameObject == go)
            tabButton = settingsBtn;
        else
        {
            Debug.LogError("Button not found");
            return;
        }

        SetTabButtonActive(tabButton);

        // After the visuals switch, the audio panel hides, any unlock-character module the
        // controller returns is closed, the tab's module opens and the settings dropdowns close.
        _settingsContent.audioInSlideOut.HideAndDontSaveState();
        UnlockCharacterModule unlockCharacterModule = newUIController.instance.GetUIGlobalModule<UnlockCharacterModule>();
        if (unlockCharacterModule != null)
            unlockCharacterModule.Close();

        tabButton.module.Open();
        _settingsContent.CloseAnyOpenedDropdown();
    }

    void SetTabButtonActive(TabButton tabButton)
    {
        _selectedButton = tabButton;

        foreach (var b in new TabButton[] { journeyBtn, missionsBtn, settingsBtn })
        {
            // Each of the three buttons gets the active or inactive sprite and label style, and
            // MakePixelPerfect snaps the sprite to its pixel size.
            b.buttonSprite.spriteName = b == tabButton ? activeSpriteName : inactiveSpriteName;
            b.buttonSprite.MakePixelPerfect();
            b.buttonLabel.Style = b == tabButton ? activeLabelStyle : inactiveLabelStyle;
        }

        bool isSettingTab = tabButton == settingsBtn;
        // Settings content shows only for the settings tab, and only while the drop-down's
        // InternalState is Ended.
        bool showSettingsContent = isSettingTab && statusBarContentslideInSlideOut.InternalState == Tweener.InternalState.Ended;
        _settingsContent.ShowHideContent(showSettingsContent);
    }

    void DarkBackgroundPress(GameObject go)
    {
        ShowHideStatusBarContent();
    }

    /// <summary>
    /// Runs before the external listeners are notified. Starting sets topButtonsHolder to hide and
    /// deactivate, hides all three tab buttons and stops settings content from showing. Ended shows
    /// the buttons again and closes the settings dropdowns and the missions module. StartingToEnd
    /// clears the hide-and-deactivate flag.
    /// </summary>
    private void StatusBarContentSlideInSlideOutStateChanged(Tweener.InternalState state)
    {
        Debug.Log("state " + state);
        if (state == Tweener.InternalState.Starting)
        {
            topButtonsHolder.hideAndDeactivate = true;
            SetButtonActive(missionsBtn, false);
            SetButtonActive(journeyBtn, false);
            SetButtonActive(settingsBtn, false);
            _settingsContent.DontShow();
        }
        else if (state == Tweener.InternalState.Ended)
        {
            SetButtonActive(missionsBtn, true);
            SetButtonActive(journeyBtn, true);
            SetButtonActive(settingsBtn, true);
            _settingsContent.CloseAnyOpenedDropdown();
            missionsBtn.module.Close();
        }
        else
        if (state == Tweener.InternalState.StartingToEnd)
            topButtonsHolder.hideAndDeactivate = false;

        if (OnStatusBarContentSlideInSlideOutStateChanged != null)
            OnStatusBarContentSlideInSlideOutStateChanged(state);
    }

    public void ShowProfileIconGlint(bool show)
    {
        // Find returns null when showHideBtn has no child named Glint, so that child must exist.
        showHideBtn.transform.Find("Glint").gameObject.SetActive(show);
    }

    void ShowHideStatusBarContent(GameObject go)
    {
        ShowHideStatusBarContent();
    }

    public void ShowHideStatusBarContent(System.Action finished = null)
    {
        // An unlock-character module returned by the controller takes priority: it is closed and
        // the drop-down is not toggled.
        UnlockCharacterModule unlockCharacterModule = newUIController.instance.GetUIGlobalModule<UnlockCharacterModule>();
        if (unlockCharacterModule != null)
        {
            unlockCharacterModule.Close();
            return;
        }

        // Celebration blocks toggling. The popup flag is read before anything changes, so the
        // dimming decision below uses the state at the moment of the press.
        if (CelebrationState != State.Normal)
            return;

        bool isPopupVisible = newUIController.instance.IsPopupPanelVisible;

        // Unless the panel is already sliding in, the profile glint is turned off and ResetContent
        // picks a tab from the previous screen.
        if (statusBarContentslideInSlideOut.currentState != SlideInSlideOut.State.SlidingIn)
        {
            ShowProfileIconGlint(false);
            ResetContent();
        }

        if (statusBarContentslideInSlideOut.currentState == SlideInSlideOut.State.On)
        {
            // Both branches set the same self-clearing callback. finished runs only if the tween
            // ends in Ended, and the selected tab button is hidden just before it.
            statusBarContentslideInSlideOut.SetTweeningFinishedCallback(() => {
                statusBarContentslideInSlideOut.SetTweeningFinishedCallback(null);
                if (statusBarContentslideInSlideOut.InternalState == Tweener.InternalState.Ended && finished != null)
                {
                    SetButtonActive(_selectedButton, false);
                    finished();
                }
            });
            // From On, SlideIn slides the panel out and the background stops taking presses.
            SlideIn(statusBarContentslideInSlideOut, null);
            UIEventListener.Get(darkBackground).SafeSetEnabled(false);
        }
        else
        {
            statusBarContentslideInSlideOut.SetTweeningFinishedCallback(() => {
                statusBarContentslideInSlideOut.SetTweeningFinishedCallback(null);
                if (statusBarContentslideInSlideOut.InternalState == Tweener.InternalState.Ended && finished != null)
                {
                    SetButtonActive(_selectedButton, false);
                    finished();
                }
            });

            // From Off or SlidingOut, SlideIn slides the panel in; from SlidingIn, it sends the
            // panel back out. The background is dimmed only when no popup panel is visible, but
            // its press listener is enabled in every case.
            SlideIn(statusBarContentslideInSlideOut, null);
            if (!isPopupVisible)
                DimDarkbackground(Tweener.InternalState.Started, DARK_BACKGROUN_OPACITY);
            UIEventListener.Get(darkBackground).SafeSetEnabled(true);
        }
    }

    void ShowHideCurrencyShop()
    {
        // When Off or sliding out, the store panel slides in. Otherwise a self-clearing callback
        // that hides the selected tab button is set, and SlideIn takes the panel out.
        if (currencyStoreSlideInSlideOut.currentState == SlideInSlideOut.State.SlidingOut || currencyStoreSlideInSlideOut.currentState == SlideInSlideOut.State.Off)
        {
            SlideIn(currencyStoreSlideInSlideOut, null);
        }
        else
        {
            currencyStoreSlideInSlideOut.SetTweeningFinishedCallback(() => {
                currencyStoreSlideInSlideOut.SetTweeningFinishedCallback(null);
                SetButtonActive(_selectedButton, false);
            });
            SlideIn(currencyStoreSlideInSlideOut, null);
        }
    }

    /// <summary>
    /// Toggle used by every drop-down and store path: Off or SlidingOut slides the panel in, and
    /// any other state slides it out. Either way a self-clearing callback runs oncomplete, and the
    /// slide-in starts within this call because SlideOutAnyVisiblePopup invokes its continuation
    /// immediately.
    /// </summary>
    void SlideIn(SlideInSlideOut slidein, Action oncomplete)
    {
        if (slidein.currentState == SlideInSlideOut.State.SlidingOut || slidein.currentState == SlideInSlideOut.State.Off)
        {
            SlideOutAnyVisiblePopup(() =>
            {
                slidein.SetTweeningFinishedCallback(() =>
                {
                    slidein.SetTweeningFinishedCallback(null);
                    if (oncomplete != null)
                        oncomplete();
                });
                slidein.SlideIn();
            });
        }
        else
        {
            slidein.SetTweeningFinishedCallback(() =>
            {
                slidein.SetTweeningFinishedCallback(null);
                if (oncomplete != null)
                    oncomplete();
            });

            slidein.SlideOut();
        }

        // Whatever the direction, a top bar whose InternalState is Ended slides back in, and every
        // CurrencyShop entry is removed from the screen stack.
        if (topbarSlideInSlideOut.InternalState == Tweener.InternalState.Ended)
        {
            topbarSlideInSlideOut.SlideIn();

            GameState.Local.screenStack.RemoveAll(screen => screen == GameState.GameScreen.CurrencyShop);
        }
    }

    private void SlideOutAnyVisiblePopup(Action oncomplete)
    {
        if (oncomplete != null)
            oncomplete();
    }

    void ResetContent()
    {
        // MissionPopup selects the missions tab, opening its module before marking the button.
        // ShowMatchInfo, RanksScreen and every other screen select journey.
        switch (GameState.Local.previousScreen)
        {
            case GameState.GameScreen.ShowMatchInfo:
            case GameState.GameScreen.RanksScreen:
                SetTabButtonActive(journeyBtn);
                _journeyContent.Open();
                break;
            case GameState.GameScreen.MissionPopup:
                missionsBtn.module.Open();
                SetTabButtonActive(missionsBtn);
                break;
            default:
                SetTabButtonActive(journeyBtn);
                _journeyContent.Open();
                break;
        }
    }

    void SetButtonActive(TabButton button, bool active)
    {
        button.buttonGameObject.SafeSetActive(active);
    }

    void OnSkipButtonPressed(ActiveMission mission)
    {
        // A new backend is created for each press, and on the success paths its result handler
        // removes itself through closePopup.
        ChampsShopBackend champsShopBackend = new ChampsShopBackend();
        champsShopBackend.ValidateReceiptAndPay(mission.receipt);

        // The variable is declared as null first so the lambda below can refer to itself. C#
        // rejects reading a local inside its own initializer because it is not yet definitely
        // assigned.
        AbstractChampsShopBackend.OnStoreItemReceiptValidated missionCompleteCallback = null;

        missionCompleteCallback = (receipt, response, result) =>
        {
            if (result == DownloadResult.Success)
            {
                // The response is parsed as JSON, and its paid flag decides between full receipt
                // validation and simply closing.
                IsCreditedWithPurchase credited = JsonUtility.FromJson<IsCreditedWithPurchase>(response);
                Action closePopup = () =>
                {
                    _missionsProgress.RefreshContent();
                    champsShopBackend.ReceiptValidationComplete -= missionCompleteCallback;
                };

                if (credited.paid)
                {
                    // Runs once validation succeeds. It refreshes missions and unsubscribes, shows
                    // a 4-second purchase toast, reports success analytics with the reward payout
                    // and the selected mission's skill level, and validates backups.
                    Action<DownloadResult> callback = downloadResult =>
                    {
                        closePopup();

                        newUIController.instance.AddToast(StandardToast.Create(Localization.Get("PurchaseDone_Text"), null, 4f));

                        Analytics.Instance.ReceiptValidationSuccess(true, mission.reward.PayoutAmmount, Analytics.Instance.GetReceiptFromDownloadResult(downloadResult), _missionsProgress.SelectedMission.skillLevel,
                            () =>
                            {
                                DevTools.ChampsLog("Receipt validation success analytics logged");
                            });

                        RevalidateReceiptsModule.ValidateBackup(true);
                    };

                    AnalyticsBase.ValidatePurchasedReceipt(tcs =>
                    {
                        // LastUnknownReceipt is read and cleared together, so only one validation
                        // uses it.
                        Receipt analyticsReceipt = Analytics.Instance.GetReceiptFromDownloadResult(result);
                        Receipt launchReceipt = Analytics.LastUnknownReceipt;
                        Analytics.LastUnknownReceipt = null;

                        List<Analytics.Status> status = new List<Analytics.Status>();

                        // A receipt found in the result gives SENT_BY_PAYMENT, plus FROM_PAYMENT
                        // when its product id matches the launch receipt or FROM_BACKUP otherwise.
                        // No receipt gives SENT_BY_HELP (clearing the revalidate flag so that only
                        // this validation counts as help) or SENT_BY_AUTO, plus FROM_BACKUP.
                        if (analyticsReceipt != null)
                        {
                            if (analyticsReceipt.productId == launchReceipt.productId)
                            {
                                status.Add(Analytics.Status.SENT_BY_PAYMENT);
                                status.Add(Analytics.Status.FROM_PAYMENT);
                            }
                            else
                            {
                                status.Add(Analytics.Status.SENT_BY_PAYMENT);
                                status.Add(Analytics.Status.FROM_BACKUP);
                            }
                        }
                        else
                        {
                            if (GachaWheelModule.ShouldRevalidateBackedupReceipt)
                            {
                                status.Add(Analytics.Status.SENT_BY_HELP);
                                GachaWheelModule.ShouldRevalidateBackedupReceipt = false;
                            }
                            else
                                status.Add(Analytics.Status.SENT_BY_AUTO);

                            status.Add(Analytics.Status.FROM_BACKUP);
                        }
                        Analytics.BaseAttributes customAttributes = new Analytics.BaseAttributes();
                        if (analyticsReceipt != null)
                        {
                            customAttributes.Add("receipt_product_id", analyticsReceipt.productId);
                            customAttributes.Add("receipt_transaction_id", analyticsReceipt.transactionId);
                            customAttributes.Add("receipt_status", analyticsReceipt.status);
                        }

                        // Reported with source SKIP_CARROT. On success with a non-null response,
                        // the code-point reasons are logged (or the raw response when the reasons
                        // are null) and the mission receipt is removed from revalidation storage.
                        // tcs then gets true; a failure cancels tcs instead.
                        Analytics.ValidatedReceipt(Analytics.ReceiptSource.SKIP_CARROT, status, customAttributes, null, success =>
                        {
                            if (success)
                            {
                                if (response != null)
                                {
                                    var codePoints = response.CustomCodePointReasons();

                                    string customReasons = codePoints == null
                                    ? response : string.Join(",", codePoints);

                                    DevTools.ChampsLog("Validating receipt for already paid with App Link. CODE POINT REASONS = " + customReasons);
                                    RevalidateReceiptsModule.ReceiptData.RemoveReceipt(mission.receipt);
                                }
                                tcs.TrySetResult(true);
                            }
                            else
                                tcs.TrySetCanceled();
                        });
                    }, result, success =>
                    {

                        // Only a successful validation runs the callback with the original result;
                        // any other outcome just logs a warning.
                        if (success)
                            callback(result);
                        else
                            DevTools.ChampsWarning("Could not validate receipt for already paid with App Link");
                    }, "Mission Completed Receipt Validate");
                }
                else
                {
                    // When not paid, the missions view refreshes and the handler unsubscribes,
                    // with no analytics.
                    closePopup();
                }
            }
            else
            {
                // Any non-success result reports failed-validation analytics, logs the response,
                // records a receipt error for the mission's product id, and hands this handler to
                // OnPaymentFailed still subscribed.
                Analytics.Instance.ReceiptValidationSuccess(false, mission.reward.PayoutAmmount, Analytics.Instance.GetReceiptFromDownloadResult(result), _missionsProgress.SelectedMission.skillLevel,
                    () =>
                    {
                        DevTools.ChampsLog("Receipt validation success analytics logged");
                    });

                DevTools.ChampsLog("Skipping error detected: " + response);
                Debug.LogError("ERROR = " + response + " ; result = " + ((result != null) ? response : "N/A"));

                Analytics.Error.Online.ValidateReceiptError(mission.receipt.productId, response, response);
                _missionsProgress.OnPaymentFailed(missionCompleteCallback);
            }
        };

        champsShopBackend.ReceiptValidationComplete += missionCompleteCallback;
    }

	static void OnDarkButtonPressed(GameObject gameObj)
	{
		var button = gameObj.GetComponent<DarkButtonUI>();
	}

	static void OnDarkButtonReleased(GameObject gameObject)
	{
		var button = gameObject.GetComponent<DarkButtonUI>();
	}

	void OnDarkButtonClicked(GameObject gameObj)
    {
        DarkButtonUI button = gameObj.GetComponent<DarkButtonUI>();
    }

    void OnJourneyTabSelected()
    {
    }

    void OnMissionsTabSelected()
    {
    }

    void OnSettingsTabSelected()
    {
    }

    void OnCurrencyShopSelected()
    {
    }
}
