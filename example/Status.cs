// statusbar, skip-mission, missions, medals, levelup, unlock: the status bar with its tabs and drop-down, skipping a
// mission by payment, the missions list, the medal score, the level-up screen and the unlock pop-up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Program;

/// <summary>
/// Holds six demo screens, each of which builds its own objects. StatusBarScreen and SkipMission
/// start GameServer first, and they reach the missions list through the status bar's content
/// holder.
/// </summary>
public static class Status
{
	public static void Register(Dictionary<string, Action> screens)
	{
		screens["statusbar"] = StatusBarScreen;
		screens["skip-mission"] = SkipMission;
		screens["missions"] = Missions;
		screens["medals"] = Medals;
		screens["levelup"] = LevelUpScreen;
		screens["unlock"] = Unlock;
	}

	/// <summary>
	/// The mission ends a day before the current UTC time when ended is true, and a day after it
	/// otherwise. The reward is 100 × id and playerMeddals is 10 × id, so id 3 gives 300 and 30.
	/// </summary>
	public static ActiveMission Mission(int id, string title, bool ended, ReceiptData receipt = null)
	{
		return new ActiveMission { mission = new Mission(id, title, ended ? DateTime.UtcNow.AddDays(-1) : DateTime.UtcNow.AddDays(1)),
			reward = new MissionReward(100 * id), receipt = receipt, playerMeddals = 10 * id };
	}

	/// <summary>The missions list with its three rows, each with a title, a skip button and the button's price texture.</summary>
	public static MissionsProgress BuildMissions(Transform parent = null)
	{
		// Built under parent when one is given, so BuildStatusBar can place it in the content
		// holder.
		var missions = Build<MissionsProgress>("Missions", parent);
		for (int i = 1; i <= 3; i++)
			Build<MissionsProgressItem>(MissionsProgressItem.prefabName + i, missions.transform.Find("listContainer"));
		// Init runs only after all three rows exist.
		missions.Init();
		return missions;
	}

	/// <summary>The status bar with its tabs' modules (journey, missions, settings) under the content holder, the store and the scene's UI.</summary>
	public static StatusBar BuildStatusBar()
	{
		// The store is built first, and its object is handed to the bar below.
		var store = Store.BuildStore();
		// Adding the controller to an active object wakes it at once, which sets
		// newUIController.instance before the bar is built.
		new GameObject("UI").AddComponent<newUIController>();
		var bar = Build<StatusBar>("StatusBar");
		// Build fills only the bar's own fields, so these two child components are filled here.
		Scene.FillBlanks(Part<RankProgressSmall>(bar, "rankProgressSmall"));
		Scene.FillBlanks(Part<BeltButton>(bar, "beltButton"));
		var holder = bar.transform.Find("contentPlaceHolder");
		// The journey, missions and settings modules go under the content holder in that order.
		Journey.BuildJourney().transform.SetParent(holder);
		BuildMissions(holder);
		Build<SettingsContent>("Settings", holder);
		Scene.Set(bar, "_currencyStoreHolder", store.gameObject);
		bar.transform.Find("darkBackground").gameObject.AddComponent<UISprite>();
		// The Glint child under the profile button is what ShowProfileIconGlint switches; the
		// screen prints it after the call.
		new GameObject("Glint").transform.SetParent(bar.transform.Find("showHideBtn"));
		Scene.Set(bar, "activeSpriteName", "tab_active");
		Scene.Set(bar, "inactiveSpriteName", "tab_inactive");
		// The sprite names and label style are set after Build, so they are not there while the
		// bar wakes; they are in place before Init.
		Scene.Set(bar, "activeLabelStyle", Style.Light);
		return bar;
	}

	static string Tabs(StatusBar bar)
	{
		// Reads the sprite name of each of the three tab buttons from children with dotted names,
		// such as "journeyBtn.buttonSprite", and joins them into one line.
		return string.Join(", ", new[] { "journeyBtn", "missionsBtn", "settingsBtn" }.Select(b => b + " " + Part<UISprite>(bar, b + ".buttonSprite").spriteName));
	}

	static void StatusBarScreen()
	{
		GameServer.Start();
		var bar = BuildStatusBar();
		Console.WriteLine("> Init(), Show()");
		bar.Init();
		bar.Show();
		// Fifteen frames (0.5 s) let the slides settle before their states are read.
		Program.Frames(15);
		var content = bar.transform.Find("statusBarContentslideInSlideOut").GetComponent<SlideInSlideOut>();
		Console.WriteLine("  top bar " + bar.topbarSlideInSlideOut.currentState + ", content " + content.currentState + ", store tabs: "
			+ string.Join(", ", GameObject.Find("CurrencyStore").GetComponentsInChildren<UILabel>().Where(l => l.name.StartsWith("Tab ")).Select(l => l.text)));
		// The profile button is tapped twice, with 15 frames after each tap, so the content is
		// read after two toggles.
		for (int tap = 0; tap < 2; tap++) {
			Console.WriteLine("> the player taps the profile button");
			// SendMessage calls OnClick on the button's components the way a tap would.
			bar.transform.Find("showHideBtn").gameObject.SendMessage("OnClick", null);
			Program.Frames(15);
		}
		Console.WriteLine("  content " + content.currentState + ", dark background alpha " + bar.transform.Find("darkBackground").GetComponent<UISprite>().alpha + ", tabs: " + Tabs(bar));
		Console.WriteLine("> the player taps the missions tab");
		bar.transform.Find("missionsBtn.buttonGameObject").gameObject.SendMessage("OnClick", null);
		Console.WriteLine("  tabs: " + Tabs(bar) + "; missions label style " + Part<UILabel>(bar, "missionsBtn.buttonLabel").Style);
		Console.WriteLine("> the player taps the profile button");
		bar.transform.Find("showHideBtn").gameObject.SendMessage("OnClick", null);
		Program.Frames(15);
		Console.WriteLine("  content " + content.currentState);
		Console.WriteLine("> ShowProfileIconGlint(true)");
		bar.ShowProfileIconGlint(true);
		Console.WriteLine("  glint " + (bar.transform.Find("showHideBtn/Glint").gameObject.activeSelf ? "shown" : "hidden"));
		var missions = holderModule<MissionsProgress>(bar);
		// The missions list is marked as in progress with mission 3 waiting, so that
		// ShowAndAnimateResultIfAny has a result to show; the callback prints the payout.
		missions.MissionProgressInProgress = true;
		missions.activemission = Mission(3, "Win three fights", false);
		Console.WriteLine("> ShowAndAnimateResultIfAny(false) with a mission's result waiting");
		bar.ShowAndAnimateResultIfAny(false, () => Console.WriteLine("doneWithMedalResult(): result shown with payout " + missions.resultPayout));
		Console.WriteLine("> Hide()");
		bar.Hide();
		Program.Frames(15);
		Console.WriteLine("  top bar " + bar.topbarSlideInSlideOut.currentState + ", content " + content.currentState);
	}

	/// <summary>
	/// Returns the first T under the content holder, including inactive objects; it throws
	/// IndexOutOfRangeException when there is none.
	/// </summary>
	static T holderModule<T>(StatusBar bar) where T : Component
	{
		return bar.transform.Find("contentPlaceHolder").GetComponentsInChildren<T>(true)[0];
	}

	static void SkipMission()
	{
		GameServer.Start();
		var bar = BuildStatusBar();
		bar.Init();
		var missions = holderModule<MissionsProgress>(bar);
		var purchase = "{\"orderId\":\"GPA.7777\",\"productId\":\"champs.coins.500\",\"purchaseToken\":\"skip-token\"}";
		// The receipt carries the purchase JSON, its UTF-8 bytes in base64, the token and 500.
		var receipt = new ReceiptData("st-coins-500", "champs.coins.500", purchase, Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(purchase)), "skip-token", 500);
		// Only the first mission carries the receipt, and it is the one whose skip button gets
		// tapped.
		missions.Show(new List<ActiveMission> { Mission(1, "Win a fight", false, receipt), Mission(2, "Block ten hits", false), Mission(3, "Land a super move", false) });
		// The skip buttons are hidden before the tap, so their coming back marks the failure path.
		missions.HideSkipButtons(true);
		Console.WriteLine("> the player taps the skip button of \"Win a fight\" (its receipt was never paid: the game logs the server's refusal as an error)");
		missions.transform.Find("listContainer/Mission1/skipButton").gameObject.SendMessage("OnClick", null);
		// Waits up to 1500 frames, sleeping 2 ms before each one, until the skip button is active
		// again.
		Program.FramesUntil(() => missions.transform.Find("listContainer/Mission1/skipButton").gameObject.activeSelf);
		// Prints only the first word of each logged analytics event.
		Console.WriteLine("  OnPaymentFailed: skip buttons " + (missions.transform.Find("listContainer/Mission1/skipButton").gameObject.activeSelf ? "back" : "hidden")
			+ "; analytics: " + string.Join(", ", Analytics.LoggedEvents.Select(e => e.Split(' ')[0])));
	}

	static void Missions()
	{
		var missions = BuildMissions();
		// Four missions for three rows, and only the first one has ended.
		var list = new List<ActiveMission> { Mission(1, "Win a fight", true), Mission(2, "Block ten hits", false), Mission(3, "Land a super move", false), Mission(4, "Win a streak", false) };
		Console.WriteLine("> Show(4 missions), HideSkipButtons(false)");
		missions.Show(list);
		missions.HideSkipButtons(false);
		// Without the inactive flag, only rows that are active are printed.
		foreach (var row in missions.GetComponentsInChildren<MissionsProgressItem>())
			Console.WriteLine("  " + row.name + ": " + row.mission.title + ", skip button " + (row.skipButton.activeSelf ? "shown" : "hidden"));
		Console.WriteLine("> SetSkipButtonsTextureActive(false)");
		missions.SetSkipButtonsTextureActive(false);
		Console.WriteLine("  price textures " + (missions.transform.Find("listContainer/Mission1/skipButtonTexture").gameObject.activeSelf ? "shown" : "hidden"));
		// The current challenge holds the first three missions, so StartGettingMedalResult can
		// match "Block ten hits" against them.
		MonoBehaviourSingleton<ChallengeManager>.instance.currentChallenge = new Challenge("c", new ChallengeStatus()) { activeMissions = list.Take(3).ToList() };
		// Mission 2 again, now marked as won, to be compared with the same mission already on the
		// list.
		var next = Mission(2, "Block ten hits", false);
		next.playerWon = true;
		Console.WriteLine("> StartGettingMedalResult(the fight's missions: \"Block ten hits\" again)");
		missions.StartGettingMedalResult(new List<ActiveMission> { next }, (data, a, b) => Console.WriteLine("  setMedals(" + data.medals + " medals at " + data.transform.name + ")"));
		Console.WriteLine("> StartGettingMedalResult(the fight's missions: a new one)");
		missions.StartGettingMedalResult(new List<ActiveMission> { Mission(9, "Win with Hyun", false) }, (data, a, b) => Console.WriteLine("  setMedals(" + data.medals + ")"));
		// Two frames let any work started by the two calls run before Mission1's title is read.
		Program.Frames(2);
		Console.WriteLine("  Mission1 now shows " + missions.transform.Find("listContainer/Mission1").GetComponent<MissionsProgressItem>().mission.title);
	}

	public static MedalProgressModule BuildMedals()
	{
		var medals = Build<MedalProgressModule>("Medals");
		for (int i = 0; i < 3; i++) {
			// Three "you" and three "him" sprites, in order, under the module.
			medals.youScore.Add(Build<UISprite>("You " + i, medals.transform));
			medals.himScore.Add(Build<UISprite>("Him " + i, medals.transform));
		}
		// The animation time is set before Init, so Init and the animation see 0.2.
		Scene.Set(medals, "animationTime", 0.2f);
		medals.Init();
		return medals;
	}

	static void Medals()
	{
		var medals = BuildMedals();
		// Prints "o" for each score sprite with nonzero alpha and "." otherwise, with the player's
		// side first and then the opponent's.
		Func<string> score = () => string.Join(" ", medals.youScore.Select(s => s.color.a > 0f ? "o" : ".")) + " | " + string.Join(" ", medals.himScore.Select(s => s.color.a > 0f ? "o" : "."));
		Console.WriteLine("> Init(): " + score());
		var challenge = new Challenge("c", new ChallengeStatus()) { scores = new[] { 2, 1 } };
		medals.SetScore(challenge, 120, true, false);
		Console.WriteLine("> SetScore(2 to 1): " + score() + ", medal " + medals.medal.width + " wide");
		// Init runs again before the animated call, so the scores drawn by SetScore do not carry
		// over.
		medals.Init();
		Console.WriteLine("> SetScoreAndAnimate(2 to 1)");
		bool finished = false;
		medals.SetScoreAndAnimate(challenge, 120, () => finished = true);
		Console.WriteLine("  sound " + SELRITO_SoundManager.Instance.lastPlayed);
		// framesRun counts every frame run through Program.Frames in this process; this screen
		// runs no frames before the animation.
		Program.FramesUntil(() => finished);
		Console.WriteLine("  finished after " + Program.framesRun + " frames: " + score());
	}

	public static LevelUp BuildLevelUp()
	{
		var levelUp = Build<LevelUp>("LevelUp");
		// baseDamageAmountLabel is moved under a new Damage object that also gets a UbhShotCtrl,
		// which gives the path "Damage/baseDamageAmountLabel" read below.
		var damage = new GameObject("Damage").transform;
		damage.SetParent(levelUp.transform);
		levelUp.transform.Find("baseDamageAmountLabel").SetParent(damage);
		Build<UbhShotCtrl>("Shot", damage);
		return levelUp;
	}

	static void LevelUpScreen()
	{
		var levelUp = BuildLevelUp();
		Console.WriteLine("> Init(): " + (levelUp.gameObject.activeSelf ? "shown" : "hidden"));
		levelUp.Init();
		Console.WriteLine("  " + (levelUp.gameObject.activeSelf ? "shown" : "hidden"));
		Console.WriteLine("> Show(level 4 Striker, 78 damage, 1 s)");
		levelUp.Show();
		// The callback receives a hide action and calls it right after printing.
		levelUp.Show(new StatsForLevelUpAnimation { characterLevel = 4, characterClass = CharacterClass.Striker, baseDamage = 78 }, 1f, hide => { Console.WriteLine("  new level shown"); hide(); });
		foreach (var label in new[] { "levelLabel", "characterNameLabel", "baseDamageLabel", "Damage/baseDamageAmountLabel" })
			Console.WriteLine("  " + label + " \"" + Part<UILabel>(levelUp, label).text + "\"");
		Console.WriteLine("  trophy icon " + Part<UISprite>(levelUp, "baseDamageIcon").spriteName + ", shots " + levelUp.GetComponentInChildren<UbhShotCtrl>().shots
			+ ", particles on " + levelUp.GetComponentsInChildren<UbhItemManager>().Length + " parts");
		// Twenty frames, about 0.67 s, before the final position and state are read.
		Program.Frames(20);
		Console.WriteLine("  after the tweens: at " + levelUp.transform.localPosition + ", " + (levelUp.gameObject.activeSelf ? "shown" : "hidden"));
	}

	/// <summary>The unlock pop-up with its three icon prefabs, each marked with its character kind.</summary>
	public static UnlockCharacterModule BuildUnlock()
	{
		// Both the Prefabs holder and the pop-up start inactive, so the icon prefabs stay asleep
		// and the pop-up does not wake before its fields are set.
		var prefabs = new GameObject("Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		var unlock = new GameObject("UnlockCharacter").AddComponent<UnlockCharacterModule>();
		unlock.gameObject.SetActive(false);
		foreach (var kind in new[] { "rockPrefab", "paperPrefab", "scissorPrefab" }) {
			var icon = Build<SuperMove>(kind, prefabs);
			// rockPrefab gets a RockCharacter, paperPrefab a PaperCharacter, and scissorPrefab a
			// ScissorsCharacter.
			icon.gameObject.AddComponent(kind == "rockPrefab" ? typeof(RockCharacter) : kind == "paperPrefab" ? typeof(PaperCharacter) : typeof(ScissorsCharacter));
			icon.transform.Find("burnEffectPrefab").gameObject.AddComponent<ParticleSystem>();
			// The field named after each prefab is set to its icon, before FillBlanks runs.
			Scene.Set(unlock, kind, icon);
		}
		Scene.FillBlanks(unlock);
		unlock.Init();
		return unlock;
	}

	static void Unlock()
	{
		var unlock = BuildUnlock();
		Console.WriteLine("> Show(Hyun, Fire)");
		unlock.Show(new CharacterData { characterNameTerm = "character_hyun", color = CharacterColor.Fire });
		Program.Frames(10);
		// Lists the names of every SuperMove under IconHolder, inactive ones included.
		Func<string> icons = () => string.Join(", ", unlock.transform.Find("IconHolder").GetComponentsInChildren<SuperMove>(true).Select(s => s.name));
		Console.WriteLine("  name \"" + Part<UILabel>(unlock, "characterNameLabel").text + "\", icons in the pop-up: " + icons());
		Console.WriteLine("> Close()");
		unlock.Close();
		// An empty list prints as "none".
		Console.WriteLine("  pop-up " + (unlock.gameObject.activeSelf ? "open" : "closed") + ", icons in the pop-up: " + (icons() == "" ? "none" : icons()));
	}
}
