// journey, journey-items: the journey road of rank rewards with its celebration, and the items on the roads.
using System;
using System.Collections.Generic;
using UnityEngine;
using static Program;

/// <summary>
/// Holds two demo screens: the journey road shown at two ranks with its celebration, and a single
/// road tile whose item is set, moved to another road's pivot and recycled.
/// </summary>
public static class Journey
{
	/// <summary>
	/// Every object made here goes on this layer, so the pool, the roads and their cameras share
	/// it; Items passes the pool's layer on to the pool factory.
	/// </summary>
	const int UI_LAYER = 8;

	public static void Register(Dictionary<string, Action> screens)
	{
		screens["journey"] = Road;
		screens["journey-items"] = Items;
	}

	static AnimationClip Clip(string name, float length)
	{
		return new AnimationClip { name = name, length = length };
	}

	/// <summary>
	/// Makes a named object on the UI layer under parent. A null parent leaves it at the scene
	/// root, which is how BuildJourney makes its Prefabs holder.
	/// </summary>
	static GameObject Child(Transform parent, string name)
	{
		var go = new GameObject(name) { layer = UI_LAYER };
		go.transform.SetParent(parent);
		return go;
	}

	/// <summary>
	/// Builds one pool item. It gets a UIWidget and an Animation, then its fields are filled, then
	/// each of the idle, open and pressed kinds gets one clip and one sound. Idle clips last 1 s
	/// and the others 0.5 s. The object is left inactive, waiting in the pool.
	/// </summary>
	static T Item<T>(Transform pool, string name) where T : JourneyItem
	{
		var go = Child(pool, name);
		go.SetActive(false);
		go.AddComponent<UIWidget>();
		go.AddComponent<Animation>();
		var item = go.AddComponent<T>();
		Scene.FillBlanks(item);
		foreach (var kind in new[] { "idle", "open", "pressed" }) {
			// Field names are built from the kind, so "idle" sets idleAnimations and idleSounds;
			// the Coin item's open clip is named "Coin open".
			Scene.Set(item, kind + "Animations", new[] { Clip(name + " " + kind, kind == "idle" ? 1f : 0.5f) });
			Scene.Set(item, kind + "Sounds", new[] { new AudioClip { name = kind } });
		}
		return item;
	}

	/// <summary>The scene's pool of journey items on the UI layer: a belt for each of the four slots, coins, the user and the mystery box.</summary>
	public static Transform BuildItemPool()
	{
		// The pool's root is on the UI layer, and every item made by Item below is a child of it.
		var pool = new GameObject("ClearPool") { layer = UI_LAYER }.AddComponent<ClearPool>().transform;
		// One belt for each of the four slots, and each belt carries a BodyCharacterOverride.
		for (int slot = 0; slot < 4; slot++)
			Item<BeltJourneyItem>(pool, "Belt " + slot).gameObject.AddComponent<BodyCharacterOverride>();
		Item<CoinJourneyItem>(pool, "Coin").gameObject.AddComponent<UISprite>();
		// The User item gets a Picture child with a UITexture; Items reads that texture back as
		// the pivot item's picture.
		Child(Item<UserJourneyItem>(pool, "User").transform, "Picture").AddComponent<UITexture>();
		Item<MysteryJourneyItem>(pool, "Mystery");
		return pool;
	}

	/// <summary>A prefab: kept under an inactive holder, as an asset outside the scene is, so that only its copies wake.</summary>
	static GameObject Prefab(Transform prefabs, string name, float height)
	{
		var prefab = Child(prefabs, name);
		// Each road prefab gets a UIPanel with this height. BuildJourney makes the plain tiles
		// 400, 420, 440 and 460 high, the trophy road 480 and the start road 300.
		prefab.AddComponent<UIPanel>().height = height;
		return prefab;
	}

	/// <summary>
	/// The root stays inactive while its fields are filled, the particles prefab is moved out and
	/// the road prefabs are registered. Only then is it activated, so the JourneyContent wakes with
	/// all of them set. For tile i, the height is 400 + 20 × i.
	/// </summary>
	public static JourneyContent BuildJourney(int tileCount = 4)
	{
		// The item pool is built first, and the returned transform is not kept here.
		BuildItemPool();
		var root = new GameObject("JourneyContent") { layer = UI_LAYER };
		root.SetActive(false);
		var journey = root.AddComponent<JourneyContent>();
		root.AddComponent<UIWidget>();
		Scene.FillBlanks(journey);
		root.transform.Find("camera").gameObject.layer = UI_LAYER;
		Child(root.transform.Find("valueLabel"), "indicator").AddComponent<UILabel>().width = 60;
		var prefabs = Child(null, "Prefabs").transform;
		prefabs.gameObject.SetActive(false);
		// The particles prefab is moved from the journey to the inactive Prefabs holder, so it is
		// no longer a child of the journey and stays asleep; the next line finds it there by name.
		root.transform.Find("particlesPrefab").SetParent(prefabs);
		prefabs.Find("particlesPrefab").gameObject.AddComponent<ParticleSystem>();
		var tiles = new List<GameObject>();
		for (int i = 0; i < tileCount; i++)
			tiles.Add(Prefab(prefabs, "Road " + i, 400 + 20 * i));
		Scene.Set(journey, "roadPrefabsType1", tiles);
		Scene.Set(journey, "roadPrefabsType2", new List<GameObject> { Prefab(prefabs, "Road with trophy", 480) });
		Scene.Set(journey, "startRoadPrefab", Prefab(prefabs, "Start road", 300));
		// The journey wakes here, after every field it reads has been set.
		root.SetActive(true);
		return journey;
	}

	/// <summary>
	/// Prints the prize and value labels, the name of the celebration material's _MainTex (or
	/// "none") with its _TintColor, and whether the blocker and the "tap to continue" label are
	/// active.
	/// </summary>
	static void PrintCelebration(JourneyContent journey)
	{
		var material = Part<Renderer>(journey, "celebrationRenderer").material;
		Console.WriteLine("  celebration: prize \"" + Part<UILabel>(journey, "prizeLabel").text + "\", value \"" + Part<UILabel>(journey, "valueLabel").text
			+ "\", image " + (material.GetTexture("_MainTex") ? material.GetTexture("_MainTex").name : "none") + ", tint " + material.GetColor("_TintColor")
			+ ", blocker " + (Part<Collider>(journey, "blocker").gameObject.activeSelf ? "on" : "off")
			+ ", \"tap to continue\" " + (Part<UILabel>(journey, "celebrationTapToContinueLabel").gameObject.activeSelf ? "shown" : "hidden"));
	}

	static void Road()
	{
		Console.WriteLine("> the scene loads the journey; Init()");
		var journey = BuildJourney();
		journey.Init();
		foreach (var rank in RankManager.Instance.Ranks)
			Console.WriteLine("  rank " + rank.rankRequired + " \"" + rank.name + "\": " + (rank.chest == null ? "no chest" : "chest")
				+ (rank.charRewards.Count > 0 ? ", a reward to pop" : "") + (rank.title != null ? ", belt \"" + rank.title.name + "\"" : "") + (rank.coins > 0 ? ", " + rank.coins + " coins" : ""));

		// The medal count is set before each Show, so each call sees its own value: 420 here and
		// 520 later.
		SmartSocialManager.Instance.GetAccountManager().medals = 420;
		Console.WriteLine("> Show(2, 1, callback, OFF_WITH_OK) with 420 medals");
		journey.Show(2, 1, () => Console.WriteLine("callback()"), JourneyContent.JourneyRoadAdapter.CelebrationMode.OFF_WITH_OK);
		// Forty frames of 1/30 s, about 1.33 s, before the scroll state is read.
		Program.Frames(40);
		var scroll = Part<ScrollView>(journey, "roadTileScrollview");
		Console.WriteLine("  scrolled " + scroll.scrollPosition + " px to row " + scroll.selectedRow);
		// Only active items at the scene root are listed, which skips any item still sitting under
		// the pool.
		foreach (var item in UnityEngine.Object.FindObjectsOfType<JourneyItem>())
			if (item.gameObject.activeInHierarchy && item.transform.parent == null)
				Console.WriteLine("  item " + item.name + " (" + item.GetType().Name + (item.onLeft ? ", on the left" : ", on the right") + ")"
					+ (item is BeltJourneyItem && item.transform.Find("insigniaImage") ? ", insignia " + ((BeltJourneyItem)item).insigniaImage.spriteName : "")
					+ (item.GetComponent<BodyCharacterOverride>() && item.GetComponent<BodyCharacterOverride>().bodyMesh != null ? ", body " + item.GetComponent<BodyCharacterOverride>().bodyMesh : ""));
		PrintCelebration(journey);

		SmartSocialManager.Instance.GetAccountManager().medals = 520;
		Console.WriteLine("> Show(0, 0, callback, ON) with 520 medals (the Coin Pile image is missing: the game logs an error and goes on)");
		journey.Show(0, 0, () => Console.WriteLine("callback()"), JourneyContent.JourneyRoadAdapter.CelebrationMode.ON);
		// Counts only the active CoinJourneyItem objects named "CoinReward".
		Console.WriteLine("  scrolled " + scroll.scrollPosition + " px to row " + scroll.selectedRow + "; coin rewards "
			+ Array.FindAll(UnityEngine.Object.FindObjectsOfType<CoinJourneyItem>(), c => c.name == "CoinReward" && c.gameObject.activeSelf).Length + " shown");
		Program.Frames(40);
		PrintCelebration(journey);
		Console.WriteLine("> the player taps the screen");
		// Runs a single 1/30 s frame with a second argument of 0, which is how this screen
		// delivers the tap printed above; it bypasses Program.Frames, so framesRun is not
		// increased.
		PlayerLoop.RunFrame(1f / 30f, 0);
		PrintCelebration(journey);

		Console.WriteLine("> Fancy(true), Fancy(false), HideCamera()");
		journey.Fancy(true);
		Console.WriteLine("  glow " + (journey.transform.Find("fancyGlowHolder").gameObject.activeSelf ? "shown" : "hidden") + ", particles "
			+ (journey.GetComponentInChildren<ParticleSystem>().isPlaying ? "playing" : "stopped"));
		journey.Fancy(false);
		// After Fancy(false), this checks whether a ParticleSystem can still be found under the
		// journey at all, printing "left" or "gone".
		Console.WriteLine("  glow " + (journey.transform.Find("fancyGlowHolder").gameObject.activeSelf ? "shown" : "hidden") + ", particles "
			+ (journey.GetComponentInChildren<ParticleSystem>() ? "left" : "gone"));
		journey.HideCamera();
		Console.WriteLine("  celebration camera " + (journey.transform.Find("celebrationCamera").gameObject.activeSelf ? "shown" : "hidden"));
	}

	/// <summary>A road tile with its pivots (each with the camera that looks at it), buttons, title sign, shadow and fog.</summary>
	public static JourneyRoad BuildRoad(string name, Vector3 position)
	{
		var go = new GameObject(name) { layer = UI_LAYER };
		// Kept inactive until FillBlanks has made its parts.
		go.SetActive(false);
		go.transform.position = position;
		var road = go.AddComponent<JourneyRoad>();
		Scene.FillBlanks(road);
		// The pivot's camera sits 10 units behind it along local z.
		var camera = Child(road.pivot, "Camera").AddComponent<Camera>();
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);
		// Finds fogObject/FogMaterialA, or makes it under fogObject when it is absent, and puts a
		// child named "b" under it.
		Child(road.transform.Find("fogObject/FogMaterialA") ?? Child(road.transform.Find("fogObject"), "FogMaterialA").transform, "b");
		// The road wakes here, before its widget, cached transform and cached game object are
		// assigned below.
		go.SetActive(true);
		road.widget = go.AddComponent<UIWidget>();
		road.cachedTransform = go.transform;
		road.cachedGameObject = go;
		return road;
	}

	static void Items()
	{
		// The factory is given the layer of a freshly built item pool.
		var pool = ClearPoolFactory.GetPoolManagerInstance<JourneyItem, ClearPool>(BuildItemPool().gameObject.layer);
		// A UIRoot holds a Panel and a UICamera on the UI layer; the panel is later passed to
		// PositionItemOnCamera.
		var panel = Child(new GameObject("UIRoot") { layer = UI_LAYER }.transform, "Panel").AddComponent<UIPanel>();
		Child(panel.transform.parent, "UICamera").AddComponent<Camera>();
		var from = BuildRoad("Road A", Vector3.zero);
		var to = BuildRoad("Road B", new Vector3(0f, 3f, 0f));
		// Road B's pivot is offset inside the road, so the move's target is not the road's own
		// position; the target's world position is printed before the move.
		to.pivot.localPosition = new Vector3(1f, 0.5f, 0f);
		// Only Road A is initialised, with a ScrollView on its own object and the pool; Road B
		// serves only as the move's target.
		from.Init(from.gameObject.AddComponent<ScrollView>(), pool);
		var picture = new Texture2D(64, 64) { name = "placeholder picture" };
		var challenge = new Challenge("challenge-1", new ChallengeStatus(), new OpponentInfo("Rival", picture));
		Console.WriteLine("> SetItem(User, a challenge from " + challenge.opponent.name + ")");
		// Road object 0 with a User item and the challenge, whose opponent supplies the 64x64
		// picture.
		from.SetItem(new JourneyContent.JourneyRoadObject(0, null, null) { itemType = TangramTrophy.User, challenge = challenge });
		// Fetched once, with inactive objects included, so the same texture is printed before and
		// after the download.
		var texture = from.pivotItem.GetComponentsInChildren<UITexture>(true)[0];
		Console.WriteLine("  pivot item " + from.pivotItem.name + " (" + from.pivotItem.GetType().Name + "), fog " + (Part<Transform>(from, "fogObject").gameObject.activeSelf ? "on" : "off")
			+ ", shadow " + (Part<Transform>(from, "shadowSpot").gameObject.activeSelf ? "on" : "off") + ", picture " + texture.mainTexture.name + " " + texture.width + "x" + texture.height);
		challenge.opponent.PictureDownloaded(new Texture2D(128, 128) { name = "downloaded picture" });
		Console.WriteLine("> the picture downloads: picture " + texture.mainTexture.name);
		Console.WriteLine("> EnableThatOkBtn(true)");
		// The callback prints the name of the road whose OK button was tapped.
		from.EnableThatOkBtn(true, road => Console.WriteLine("OK tapped on " + road.name));
		Console.WriteLine("  OK button " + (Part<Transform>(from, "okButton").gameObject.activeSelf ? "shown" : "hidden") + ", title sign "
			+ (Part<Transform>(from, "titlesign").gameObject.activeSelf ? "shown" : "hidden"));

		Console.WriteLine("> PositionItemOnCamera(panel), then MoveItem(to Road B's pivot at " + to.pivot.position + ")");
		from.PositionItemOnCamera(panel);
		bool arrived = false;
		from.MoveItem(to, () => { arrived = true; Console.WriteLine("callback() at " + Time.time.ToString("0.00") + " s"); });
		// The callback sets arrived and ends the loop; the cap of 119 frames (about 4 s) stops it
		// if the callback never comes. A line is printed every sixth frame (0.2 s) and on the
		// frame of arrival.
		for (int frame = 1; !arrived && frame < 120; frame++) {
			Program.Frames(1);
			if (frame % 6 == 0 || arrived)
				Console.WriteLine("  " + Time.time.ToString("0.00") + " s: item at " + from.pivotItem.transform.position + ", icon facing "
					+ Part<UITexture>(from.pivotItem, "icon").transform.localRotation.eulerAngles);
		}
		Console.WriteLine("> Recycle()");
		// The pivot item is held in a local so it can still be printed after Recycle.
		var item = from.pivotItem;
		from.Recycle();
		// "from" converts to false once the road has been destroyed, so this prints "destroyed" in
		// that case.
		Console.WriteLine("  " + item.name + " back in the pool: " + (item.gameObject.activeSelf ? "shown" : "hidden") + ", road " + (from ? "kept" : "destroyed"));
	}
}
