using System.Collections.Generic;
using System.Linq;
using com.seltalio.inapppurchase;
using UnityEngine;
using Xunit;

public class StatusBarTests
{
	readonly StatusBar bar;

	public StatusBarTests()
	{
		GameServer.Start();
		bar = Status.BuildStatusBar();
		bar.Init();
	}

	/// <summary>
	/// The first MissionsProgress under the content holder, found even while inactive.
	/// </summary>
	MissionsProgress Missions { get { return bar.transform.Find("contentPlaceHolder").GetComponentsInChildren<MissionsProgress>(true)[0]; } }

	void Tap(string path)
	{
		bar.transform.Find(path).gameObject.SendMessage("OnClick", null);
		Program.Frames(15);
	}

	[Fact]
	public void ProfileButtonOpensTheDropDownAtThePreviousScreensTabAndTabsSwitch()
	{
		var content = bar.transform.Find("statusBarContentslideInSlideOut").GetComponent<SlideInSlideOut>();
		// With MissionPopup under Home on the screen stack, opening the drop-down selects the
		// missions tab. The stack is cleared at the end because GameState.Local is shared.
		GameState.Local.screenStack.AddRange(new[] { GameState.GameScreen.MissionPopup, GameState.GameScreen.Home });
		Tap("showHideBtn");
		Assert.Equal(SlideInSlideOut.State.On, content.currentState);
		// The dark background fades in to 0.6.
		Assert.Equal(0.6f, bar.transform.Find("darkBackground").GetComponent<UISprite>().alpha);
		Assert.Equal("tab_active", Program.Part<UISprite>(bar, "missionsBtn.buttonSprite").spriteName);
		Tap("journeyBtn.buttonGameObject");
		Assert.Equal(("tab_active", "tab_inactive"), (Program.Part<UISprite>(bar, "journeyBtn.buttonSprite").spriteName, Program.Part<UISprite>(bar, "missionsBtn.buttonSprite").spriteName));
		Assert.Equal(Style.Light, Program.Part<UILabel>(bar, "journeyBtn.buttonLabel").Style);
		bool closed = false;
		// Called while the content is open, it slides the content off and then calls back.
		bar.ShowHideStatusBarContent(() => closed = true);
		Program.Frames(15);
		Assert.True(closed);
		Assert.Equal(SlideInSlideOut.State.Off, content.currentState);
		bar.ShowProfileIconGlint(true);
		Assert.True(bar.transform.Find("showHideBtn/Glint").gameObject.activeSelf);
		GameState.Local.screenStack.Clear();
	}

	[Fact]
	public void WaitingMissionResultIsShownThenDone()
	{
		// Without animation, the waiting result is applied and done is called before returning:
		// mission 3 pays 300 and clears the in-progress flag. With animation, done comes only
		// after frames pass, here paying 200 for mission 2.
		Missions.MissionProgressInProgress = true;
		Missions.activemission = Status.Mission(3, "Win three fights", false);
		bool done = false;
		bar.ShowAndAnimateResultIfAny(false, () => done = true);
		Assert.True(done);
		Assert.Equal(300, Missions.resultPayout);
		Assert.False(Missions.MissionProgressInProgress);

		Missions.MissionProgressInProgress = true;
		Missions.activemission = Status.Mission(2, "Block", false);
		done = false;
		bar.ShowAndAnimateResultIfAny(true, () => done = true);
		Assert.True(Program.FramesUntil(() => done));
		Assert.Equal(200, Missions.resultPayout);
	}

	[Fact]
	public void SkippingAMissionPaysOnlyWithAPaidReceipt()
	{
		string receipt, receiptBase64, token;
		var store = TestScene.PaidPurchase("champs.coins.500", out receipt, out receiptBase64, out token);
		try {
			var paid = new ReceiptData("st-coins-500", "champs.coins.500", receipt, receiptBase64, token, 500);
			var unpaid = new ReceiptData("st-coins-500", "champs.coins.500", receipt, receiptBase64, "claimed-token", 500);
			Missions.Show(new List<ActiveMission> { Status.Mission(1, "Win a fight", false, unpaid), Status.Mission(2, "Block", false, paid), Status.Mission(3, "Super", false), Status.Mission(4, "Streak", false) });
			var skip = Missions.transform.Find("listContainer/Mission1/skipButton").gameObject;
			// Mission 1 holds a receipt with a claimed token, so once its skip is tapped the
			// validation fails and its skip button comes back.
			Missions.HideSkipButtons(true);
			skip.SendMessage("OnClick", null);
			Assert.True(Program.FramesUntil(() => skip.activeSelf));

			var ui = newUIController.instance;
			// Mission 2 holds the paid receipt. Skipping it shows the PurchaseDone toast and logs
			// the validated receipt to analytics, and the list keeps four rows.
			Missions.transform.Find("listContainer/Mission2/skipButton").gameObject.SendMessage("OnClick", null);
			Assert.True(Program.FramesUntil(() => ui.toasts.Count > 0));
			Assert.Equal(Localization.Get("PurchaseDone_Text"), ui.toasts[0].text);
			Assert.Contains(Analytics.LoggedEvents, e => e.StartsWith("ValidatedReceipt SKIP_CARROT SENT_BY_AUTO,FROM_BACKUP"));
			Assert.Equal(4, Missions.GetComponentsInChildren<MissionsProgressItem>().Length);
		} finally {
			store.FinishPurchase("champs.coins.500", receipt);
			PlayerLoop.RunFrame(0.1f);
		}
	}
}

public class MissionScreensTests
{
	[Fact]
	public void MissionsListShowsEveryMissionAndSlidesInNewOnes()
	{
		var missions = Status.BuildMissions();
		// The first row is tilted 5 degrees before Show, and after Show the fourth row carries
		// that tilt.
		missions.transform.Find("listContainer/Mission1").localRotation = Quaternion.Euler(0f, 0f, 5f);
		var list = new List<ActiveMission> { Status.Mission(1, "Ended", true), Status.Mission(2, "Block", false), Status.Mission(3, "Super", false), Status.Mission(4, "Streak", false) };
		missions.Show(list);
		var rows = missions.GetComponentsInChildren<MissionsProgressItem>();
		Assert.Equal(new[] { "Ended", "Block", "Super", "Streak" }, rows.Select(r => r.mission.title));
		Assert.Equal(5f, rows[3].transform.localEulerAngles.z, 3);
		// An ended mission gets no skip button, and HideSkipButtons(true) hides them all.
		missions.HideSkipButtons(false);
		Assert.Equal(new[] { false, true, true, true }, rows.Select(r => r.skipButton.activeSelf));
		missions.HideSkipButtons(true);
		Assert.DoesNotContain(true, rows.Select(r => r.skipButton.activeSelf));

		// The current challenge holds missions 1 to 3, so asking for mission 2 again answers at
		// once with 40 medals. A new mission 9 is slid in instead and heads the list after two
		// frames.
		MonoBehaviourSingleton<ChallengeManager>.instance.currentChallenge = new Challenge("c", new ChallengeStatus()) { activeMissions = list.Take(3).ToList() };
		var again = Status.Mission(2, "Block", false);
		int medals = -1;
		missions.StartGettingMedalResult(new List<ActiveMission> { again }, (data, a, b) => medals = data.medals);
		Assert.Equal(40, medals);
		missions.StartGettingMedalResult(new List<ActiveMission> { Status.Mission(9, "New", false) }, (data, a, b) => medals = -2);
		Program.Frames(2);
		Assert.Equal("New", rows[0].mission.title);
	}

	[Fact]
	public void MedalScoreShowsTheRoundsWonAndAnimatesWithTheCounterSound()
	{
		var medals = Status.BuildMedals();
		var challenge = new Challenge("c", new ChallengeStatus()) { scores = new[] { 2, 1 } };
		// With scores 2 and 1, the six pips, the player's then the opponent's, must be visible in
		// the asserted pattern.
		medals.SetScore(challenge, 120, false, false);
		Assert.Equal(new[] { true, false, false, true, true, false }, medals.youScore.Concat(medals.himScore).Select(s => s.color.a > 0f));
		medals.Init();
		bool finished = false;
		// Animating plays the counter sound at once and finishes only after frames pass.
		medals.SetScoreAndAnimate(challenge, 120, () => finished = true);
		Assert.Equal("TowerFight_Counter_Points", SELRITO_SoundManager.Instance.lastPlayed);
		Assert.False(finished);
		Assert.True(Program.FramesUntil(() => finished));
	}

	[Fact]
	public void LevelUpShowsTheNextLevelAndHidesWhenDone()
	{
		var levelUp = Status.BuildLevelUp();
		levelUp.Init();
		Assert.False(levelUp.gameObject.activeSelf);
		levelUp.Show();
		bool shown = false;
		// The data Show displays the next level, 5 for level 4, with the class name, SHIELD for a
		// Guardian and the base damage, and fires the shot controller. Its callback gets the hide
		// action, and hiding deactivates the popup.
		levelUp.Show(new StatsForLevelUpAnimation { characterLevel = 4, characterClass = CharacterClass.Guardian, baseDamage = 78 }, 1f, hide => { shown = true; hide(); });
		Assert.Equal(("5", "GUARDIAN", "SHIELD", "78"), (Program.Part<UILabel>(levelUp, "levelLabel").text, Program.Part<UILabel>(levelUp, "characterNameLabel").text,
			Program.Part<UILabel>(levelUp, "baseDamageLabel").text, Program.Part<UILabel>(levelUp, "Damage/baseDamageAmountLabel").text));
		Assert.True(levelUp.GetComponentInChildren<UbhShotCtrl>().shots > 0);
		Assert.True(Program.FramesUntil(() => shown));
		Assert.False(levelUp.gameObject.activeSelf);
	}

	[Fact]
	public void UnlockPopUpShowsTheCharactersNameAndIconThenCloses()
	{
		var unlock = Status.BuildUnlock();
		// The name term resolves to Rika, and one icon with a RockCharacter goes under IconHolder,
		// with none left active at the scene root.
		unlock.Show(new CharacterData { characterNameTerm = "character_rika", color = CharacterColor.Earth });
		Assert.Equal("Rika", Program.Part<UILabel>(unlock, "characterNameLabel").text);
		var icon = Assert.Single(unlock.transform.Find("IconHolder").GetComponentsInChildren<SuperMove>(true));
		Assert.True(icon.GetComponent<RockCharacter>());
		Assert.DoesNotContain(Object.FindObjectsOfType<RockCharacter>(), rock => rock.transform.parent == null && rock.gameObject.activeSelf);
		// Closing deactivates both the popup and the icon.
		unlock.Close();
		Assert.False(unlock.gameObject.activeSelf);
		Assert.False(icon.gameObject.activeSelf);
	}
}
