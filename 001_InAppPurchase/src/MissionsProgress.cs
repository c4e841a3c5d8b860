/*
 * Shows the player's active missions in rows, each with a skip button that raises
 * onSkipButtonPressed. The rows are three prefab rows found by name, plus clones for any extra
 * missions. Show must run first, since it builds the missions array used by every other call.
 * After a fight, StartGettingMedalResult matches the challenge's current missions to new ones by
 * mission id and hands the first match to the setMedals callback with a medal count. When nothing
 * matches, a row slides out and back in carrying the first new mission.
 * _currentMissionListPosition counts slides and picks which row to animate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MissionsProgress : UIModule
{
	public class MissionsDataForAnimation
	{
		public int medals;

		public Transform transform;

		public Action HideMedalAndFadeResult;

		public MissionsDataForAnimation(int medals, Transform transform, Action HideMedalAndFadeResult)
		{
			this.medals = medals;
			this.transform = transform;
			this.HideMedalAndFadeResult = HideMedalAndFadeResult;
		}
	}

	[Serializable]
	private class AnimationData
	{
		[Range(0f, 4f)]
		public float AnimationTime;

		public Easing.Type EasingType;

		public Easing.EaseMode EasingMode;
	}

	/// <summary>
	/// Number of rows already present in the prefab; later rows are cloned.
	/// </summary>
	private const int NUMBER_OF_MISSIONS = 3;

	private MissionsProgressItem[] missions;

	private MissionsProgressItem missionsItemUsedForAnimation;

	/// <summary>
	/// Callback stored by StartGettingMedalResult to receive the medal data for the matched
	/// mission.
	/// </summary>
	private Action<MissionsDataForAnimation, Action<Action>, Action> _setMedals;

	[SerializeField]
	private AnimationData missionAnimation;

	[SerializeField]
	private GameObject listContainer;

	[SerializeField]
	private ResizeToParrent resizeToParrent;

	[SerializeField]
	private ResizeToParrent listContainerResizeToPArent;

	[SerializeField]
	private AudioClip[] _slideInRowSounds;

	private int _width;

	private List<ActiveMission> _currentMissions;

	private List<ActiveMission> _newMissions;

	/// <summary>
	/// Count of slides so far, used to pick the row and the current mission. Only the constructor
	/// and Init reset it.
	/// </summary>
	private int _currentMissionListPosition;

	private List<ActiveMission> _shownMissions;

	private float _effectsVolume = 1f;

	// A mission completed in the last fight waits for its result to be shown
	public bool MissionProgressInProgress;

	public bool _isInCinematicMode;

	public List<CpsData.OldNewMissionData> CompletedMissions = new List<CpsData.OldNewMissionData>();

	public ActiveMission activemission;

	public SelectedMissionInfo SelectedMission = new SelectedMissionInfo();

	public int resultPayout { get; private set; }

	// The rows show the missions, and their skip buttons skip them
	private void ShowMissionsInRows(List<ActiveMission> activeMissions)
	{
		// Remembered so that RefreshContent can bind the same missions again.
		_shownMissions = activeMissions;
		for (int i = 0; i < activeMissions.Count; i++)
		{
			ActiveMission mission = activeMissions[i];
			missions[i].activeMission = mission;
			// Each handler captures its own mission local, so a button reports its own row's
			// mission. Assigning onClick replaces any earlier handler.
			UIEventListener.Get(missions[i].skipButton).onClick = delegate
			{
				OnSkipButtonPressed(mission);
			};
		}
	}

	/// <summary>
	/// Records the payout, clears the pending flag and calls done at once.
	/// </summary>
	public void ShowResult(Action done, int payout)
	{
		resultPayout = payout;
		MissionProgressInProgress = false;
		done();
	}

	public void RefreshContent()
	{
		if (_shownMissions != null)
		{
			ShowMissionsInRows(_shownMissions);
		}
	}

	/// <summary>
	/// After a failed payment, the skip buttons (except those of ended missions) and their textures
	/// are shown again.
	/// </summary>
	public void OnPaymentFailed(AbstractChampsShopBackend.OnStoreItemReceiptValidated paymentCallback)
	{
		HideSkipButtons(false);
		SetSkipButtonsTextureActive(true);
	}

	public void OnEffectsSoundVolumeChanged(float volume)
	{
		_effectsVolume = volume;
	}

	// The current mission's row slides out and comes back with the next mission
	private IEnumerator SlideOutMission(ActiveMission current, ActiveMission next, Action done)
	{
		Transform row = current.GameObject().transform;
		Vector3 shown = row.localPosition;
		// The hidden position is one screen width to the left of where the row is shown.
		Vector3 outside = shown - new Vector3(Screen.width, 0f, 0f);
		for (float time = 0f; time < missionAnimation.AnimationTime; time += Time.deltaTime)
		{
			// One minus the eased value moves the row from shown (t = 0) toward outside.
			row.localPosition = outside + (shown - outside) * (1f - Easing.Ease(missionAnimation.EasingType, missionAnimation.EasingMode, time / missionAnimation.AnimationTime));
			yield return null;
		}
		// The row switches to the next mission while off screen. Removing that mission from
		// _newMissions is what lets CheckIfNewMissionsAndAnimate's chain end.
		current.item.activeMission = next;
		_newMissions.Remove(next);
		// The slide-in sound is skipped when the effects volume is zero.
		if (_effectsVolume > 0f)
		{
			_slideInRowSounds.PlayRandomly();
		}
		for (float time = 0f; time < missionAnimation.AnimationTime; time += Time.deltaTime)
		{
			row.localPosition = outside + (shown - outside) * Easing.Ease(missionAnimation.EasingType, missionAnimation.EasingMode, time / missionAnimation.AnimationTime);
			yield return null;
		}
		// The row is set to its exact position because the loop stops short of the full time.
		row.localPosition = shown;
		if (done != null)
		{
			done();
		}
	}

	public MissionsProgress()
	{
		_currentMissionListPosition = 0;
	}

	public event Action<ActiveMission> onSkipButtonPressed;

	public override void Init()
	{
		base.Init();
		_currentMissionListPosition = 0;
	}

	private void OnSkipButtonPressed(ActiveMission mission)
	{
		if (onSkipButtonPressed != null)
		{
			onSkipButtonPressed(mission);
		}
		else
		{
			D.Error("You are adding the onSkipButtonPressed event anywhere.");
		}
	}

	public void HideSkipButtons(bool hide)
	{
		if (missions != null)
		{
			for (int i = 0; i < missions.Length; i++)
			{
				// A button stays visible only when its mission has not ended and hide is false.
				bool missionEnded = missions[i] && missions[i].mission != null && missions[i].mission.HasEnded();
				missions[i].skipButton.SetActive(!missionEnded && !hide);
			}
		}
	}

	public void SetSkipButtonsTextureActive(bool active)
	{
		// Touches exactly the first three rows, which Show always fills.
		missions[0].SetSkipButtonTextureActive(active);
		missions[1].SetSkipButtonTextureActive(active);
		missions[2].SetSkipButtonTextureActive(active);
	}

	public void Show(List<ActiveMission> missions, MissionsProgressItem.CompletedStyle completedStyle = MissionsProgressItem.CompletedStyle.CinematicStyle)
	{
		UpdateHandler.instance.OnUpdate += resizeToParrent.ResizeToPanel;
		UpdateHandler.instance.OnUpdate += listContainerResizeToPArent.ResizeToPanel;
		// The array has max(3, count) slots. For example, with five missions, slots 3 and 4 are
		// clones of rows 0 and 1, placed at their positions.
		this.missions = new MissionsProgressItem[Mathf.Max(NUMBER_OF_MISSIONS, missions.Count)];
		for (int j = 0; j < NUMBER_OF_MISSIONS; j++)
		{
			GameObject row = listContainer.transform.Find(MissionsProgressItem.prefabName + (j + 1)).gameObject;
			this.missions[j] = row.GetComponent<MissionsProgressItem>();
		}
		if (missions.Count > NUMBER_OF_MISSIONS)
		{
			for (int k = NUMBER_OF_MISSIONS; k < missions.Count; k++)
			{
				MissionsProgressItem item = UnityEngine.Object.Instantiate(this.missions[k - NUMBER_OF_MISSIONS]).GetComponent<MissionsProgressItem>();
				item.transform.parent = listContainer.transform;
				item.transform.localScale = new Vector3(1f, 1f, 1f);
				item.transform.localPosition = this.missions[k - NUMBER_OF_MISSIONS].transform.localPosition;
				this.missions[k] = item;
				NGUITools.SetActiveRecursively(item.gameObject, true);
			}
		}
		missionsItemUsedForAnimation = this.missions[0];
		ShowMissionsInRows(missions);
		if (missions != null)
		{
			ResizeToParrent listResizer = listContainer.GetComponent<ResizeToParrent>();
			if (listResizer != null)
			{
				listResizer.ResizeToPanel();
			}
		}
		else
		{
			D.Error("Zimbi %%%");
		}
	}

	public void StartGettingMedalResult(List<ActiveMission> newMissions, Action<MissionsDataForAnimation, Action<Action>, Action> setMedals)
	{
		Challenge currentChallenge = MonoBehaviourSingleton<ChallengeManager>.instance.currentChallenge;
		if (currentChallenge != null)
		{
			_currentMissions = currentChallenge.activeMissions;
			_newMissions = newMissions;
			_setMedals = setMedals;
			// Picks the row: before five slides it is min(position, 2), giving 0, 1, 2, 2, 2; from
			// five on it is position % 3, so 5 gives 2 and 6 gives 0.
			missionsItemUsedForAnimation = ((_currentMissionListPosition >= 5) ? missions[_currentMissionListPosition % 3] : missions[Mathf.Min(_currentMissionListPosition, 2)]);
			int matchedIndex = -1;
			for (int i = 0; i < _currentMissions.Count; i++)
			{
				if (matchedIndex != -1)
				{
					break;
				}
				for (int j = 0; j < _newMissions.Count; j++)
				{
					ActiveMission currentMission = _currentMissions[i];
					ActiveMission newMission = _newMissions[j];
					if (currentMission.mission.id == newMission.mission.id)
					{
						// Medal count: if the player won, the current player medals minus the new
						// opponent medals; otherwise the current plus the new player medals. Only
						// the first current mission with a match is reported, because the outer
						// loop stops once matchedIndex is set.
						_setMedals(new MissionsDataForAnimation((!newMission.playerWon) ? (currentMission.playerMeddals + newMission.playerMeddals) : (currentMission.playerMeddals - newMission.opponentMedals), currentMission.GameObject().transform.parent, null), delegate
						{
						}, delegate
						{
						});
						if (currentMission.mission.GetType() != newMission.mission.GetType())
						{
							D.Error("WTF same id's need same type: " + currentMission.mission.GetType() + " != " + newMission.mission.GetType() + "  Send this to Alex.");
						}
						matchedIndex = i;
						break;
					}
				}
			}
			if (matchedIndex == -1)
			{
				SlideOutMission();
			}
		}
		else
		{
			D.Error("WHY IS THE FUCK (not looking) in the CurrentChallenge 'null'???");
		}
	}

	private void SlideOutMission(Action done = null)
	{
		missions[0].SetSkipButtonTextureActive(false);
		missions[1].SetSkipButtonTextureActive(false);
		missions[2].SetSkipButtonTextureActive(false);
		// Slides the current mission at position % 3 and brings in the first new mission, so
		// _newMissions must not be empty. Skip textures stay off until
		// CheckIfNewMissionsAndAnimate turns them back on.
		StartCoroutine(SlideOutMission(_currentMissions[_currentMissionListPosition % 3], _newMissions[0], done));
		_currentMissionListPosition++;
	}

	/// <summary>
	/// Chains slides: each slide's completion calls this again until no new missions remain, then
	/// the skip textures are turned back on.
	/// </summary>
	private void CheckIfNewMissionsAndAnimate()
	{
		if (_newMissions != null && _newMissions.Count > 0)
		{
			SlideOutMission(delegate
			{
				CheckIfNewMissionsAndAnimate();
			});
		}
		else
		{
			missions[0].SetSkipButtonTextureActive(true);
			missions[1].SetSkipButtonTextureActive(true);
			missions[2].SetSkipButtonTextureActive(true);
		}
	}
}
