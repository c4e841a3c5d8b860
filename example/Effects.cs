// effects, round, tutorial: the fight's effects frame by frame, the round logic's numbers, and the tutorial pop-up.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Program;

/// <summary>
/// Holds three demo screens that are run by name: the fight's visual components stepped frame by
/// frame, the derived numbers of one fighter in a round, and the tutorial pop-up's placeholders.
/// </summary>
public static class Effects
{
	/// <summary>
	/// Adds this class's screens to the shared table under their command-line names. The indexer
	/// overwrites, so a later Register that uses the same key replaces the entry.
	/// </summary>
	public static void Register(Dictionary<string, Action> screens)
	{
		screens["effects"] = Run;
		screens["round"] = Round;
		screens["tutorial"] = Tutorial;
	}

	/// <summary>A super move as its prefab holds it (the burn effect a particle system), copied into the scene.</summary>
	public static SuperMove BuildSuperMove()
	{
		// The built prefab is parked under this inactive holder, which keeps it out of the live
		// scene, so the copy that Instantiate returns is the only live SuperMove.
		var prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		// The lambda runs before Build activates the object, so the particle system, the holder's
		// Animation and the entering clip are already in place when the SuperMove wakes.
		var prefab = Build<SuperMove>("SuperMove", s => {
			s.transform.Find("burnEffectPrefab").gameObject.AddComponent<ParticleSystem>();
			s.transform.Find("holder").gameObject.AddComponent<Animation>();
			s.enteringSceneClip = new AnimationClip { name = "EnteringScene", length = 0.4f };
		});
		prefab.transform.SetParent(prefabs.transform);
		// Callers drive the copy, not the parked prefab.
		return UnityEngine.Object.Instantiate(prefab);
	}

	/// <summary>
	/// Makes count square, fully transparent sprites under parent, named "Sprite 0" onwards. For
	/// example, count 3 and size 200 give three 200x200 sprites at alpha 0, which Run hands to
	/// Flash as its sprites field.
	/// </summary>
	public static UISprite[] Sprites(Component parent, int count, int size)
	{
		return Enumerable.Range(0, count).Select(i => {
			var sprite = new GameObject("Sprite " + i).AddComponent<UISprite>();
			sprite.transform.SetParent(parent.transform);
			sprite.width = sprite.height = size;
			sprite.alpha = 0f;
			return sprite;
		}).ToArray();
	}

	/// <summary>
	/// Each block builds its own object and prints its state, so the blocks do not depend on one
	/// another. The one exception is GameState.Local.timeScale, which is raised to 2 around the
	/// WhiteThingy block and then put back.
	/// </summary>
	static void Run()
	{
		var superMove = BuildSuperMove();
		var burn = superMove.burneffect;
		Console.WriteLine("SuperMove Awake: halo " + (superMove.transform.Find("halo").gameObject.activeSelf ? "shown" : "hidden") + ", burn effect under " + burn.transform.parent.name + " at " + burn.transform.localPosition);
		var clip = new AnimationClip { name = "Travel", length = 0.5f };
		// The start time is taken before Animate so the callback can print how long the 0.5 s clip
		// took; the 20 frames of 1/30 s below cover about 0.67 s, which is longer than the clip.
		float start = Time.time;
		superMove.Animate(clip, () => Console.WriteLine("  Animate(Travel) called back after " + (Time.time - start).ToString("0.00") + " s"));
		Program.Frames(20);
		superMove.Reset();
		Console.WriteLine("  Reset: playing " + superMove.GetComponentInChildren<Animation>().clip.name);
		superMove.Explode();
		Console.WriteLine("  Explode: halo " + (superMove.transform.Find("halo").gameObject.activeSelf ? "shown" : "hidden") + ", burn " + (burn.isPlaying ? "playing" : "stopped"));

		var energy = Build<EnergyBar>("EnergyBar");
		// Gives the background bar a known width of 40 px, so the fill widths printed after each
		// factor can be compared with it.
		energy.transform.Find("bgBar").GetComponent<UISprite>().width = 40;
		energy.Show();
		energy.accBarPrecFactor = 0.5f;
		var prec = energy.transform.Find("accBarPrec").GetComponent<UISprite>();
		Console.WriteLine("EnergyBar precision 0.5: fill " + prec.fillAmount + ", width " + prec.width);
		// The spam factor is set after the precision factor, and the precision bar is printed
		// again so that any change the second factor made to it shows.
		energy.accBarSpamFactor = 0.25f;
		var spam = energy.transform.Find("accBarSpam").GetComponent<UISprite>();
		Console.WriteLine("EnergyBar spam 0.25: fill " + spam.fillAmount + ", width " + spam.width + "; precision fill " + prec.fillAmount + ", width " + prec.width);
		energy.Hide();

		var hpBar = Build<HpBar>("HpBar");
		hpBar.Init();
		Console.WriteLine("HpBar Init: " + (hpBar.gameObject.activeSelf ? "shown" : "hidden"));
		hpBar.StartHp(true);
		hpBar.AddDamage(0.6f);
		// Sixty frames of 1/30 s make two seconds after the damage; every 15th frame (0.5 s)
		// prints both fills, so the hp bar and its red bar can be compared over time.
		for (int frame = 1; frame <= 60; frame++) {
			Program.Frames(1);
			if (frame % 15 == 0)
				Console.WriteLine("  " + frame + " frames after AddDamage(0.6): hp fill " + hpBar.transform.Find("hp").GetComponent<UISprite>().fillAmount.ToString("0.00")
					+ ", red bar fill " + hpBar.transform.Find("hp_redbar").GetComponent<UISprite>().fillAmount.ToString("0.00"));
		}

		// The three transparent 200 px sprites are set as Flash's sprites field before it wakes.
		var flash = Build<Flash>("Flash", f => Scene.Set(f, "sprites", Sprites(f, 3, 200)));
		flash.Init();
		flash.Show();
		// Fetched with inactive objects included, so sprites that Flash switches off are still
		// printed.
		var sprites = flash.GetComponentsInChildren<UISprite>(true);
		flash.OverrideColor(new Color(1f, 0f, 0f));
		Console.WriteLine("  Flash shown, OverrideColor(red): " + string.Join(", ", sprites.Select(s => s.color.ToString())));
		// Steps until Flash deactivates itself; the cap of 299 frames ends the loop even if that
		// never happens.
		for (int frame = 1; flash.gameObject.activeSelf && frame < 300; frame++) {
			Program.Frames(1);
			Console.WriteLine("  Flash frame " + frame + ": " + string.Join(", ", sprites.Select(s => s.width + "px alpha " + s.alpha.ToString("0.00"))));
		}
		Console.WriteLine("  Flash " + (flash.gameObject.activeSelf ? "shown" : "hidden"));

		// The time scale is doubled before the flash starts and reset to 1 afterwards, so the
		// later blocks run at normal speed.
		GameState.Local.timeScale = 2f;
		var white = Build<WhiteThingy>("WhiteThingy");
		white.MakeFlash();
		var whiteSprite = white.transform.Find("sprite").GetComponent<UISprite>();
		// Stops once the sprite is disabled, or after at most 99 frames.
		for (int frame = 1; whiteSprite.enabled && frame < 100; frame++) {
			Program.Frames(1);
			Console.WriteLine("  WhiteThingy at time scale 2, frame " + frame + ": alpha " + whiteSprite.alpha.ToString("0.00"));
		}
		GameState.Local.timeScale = 1f;

		// The glow object gets its UIWidget before it wakes; one frame later its size is printed
		// against real time.
		var glow = Build<GlowEffectAnimator>("Glow", g => g.gameObject.AddComponent<UIWidget>());
		Program.Frames(1);
		Console.WriteLine("GlowEffectAnimator at " + Time.realtimeSinceStartup.ToString("0.00") + " s real time: " + glow.GetComponent<UIWidget>().width + "x" + glow.GetComponent<UIWidget>().height);

		var grass = Build<Grass>("Grass", g => {
			// A straight curve from (0, 0) to (1, 1) with a bend multiplier of 0.5; the blade's
			// material uses the "Grass" shader, whose _BendMultiplier and _BendRange floats are
			// read back on each of three frames.
			g.curveContainer.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
			g.curveContainer.bendMultiplier = 0.5f;
			var blade = new GameObject("Blade").AddComponent<Renderer>();
			blade.material = new Material(Shader.Find("Grass"));
			blade.transform.SetParent(g.transform);
		});
		for (int frame = 1; frame <= 3; frame++) {
			Program.Frames(1);
			var bladeMaterial = grass.GetComponentInChildren<Renderer>().material;
			Console.WriteLine("  Grass frame " + frame + ": bend " + bladeMaterial.GetFloat("_BendMultiplier").ToString("0.00") + " over range " + bladeMaterial.GetFloat("_BendRange").ToString("0.00"));
		}

		var gear = Build<CharacterGear>("Gear", g => {
			var skin = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
			skin.transform.SetParent(g.transform);
			skin.materials = new[] { new Material(Shader.Find("Champions/RimLight FB")) };
		});
		var body = gear.GetComponentInChildren<SkinnedMeshRenderer>();
		// The shader name is printed after each mode switch, so GrayScale and then Origin can be
		// compared on the same body material.
		gear.SetRenderMode(SkinRenderMode.GrayScale);
		Console.WriteLine("CharacterGear grayscale: " + body.materials[0].shader.name);
		gear.SetRenderMode(SkinRenderMode.Origin);
		Console.WriteLine("CharacterGear origin: " + body.materials[0].shader.name);

		// The localScale field is set to 1.5 before the component wakes, and the scale is printed
		// right after enabling.
		var bones = Build<CustomBoneTransformations>("Bone", b => Scene.Set(b, "localScale", 1.5f));
		Console.WriteLine("CustomBoneTransformations on enable: scale " + bones.transform.localScale);
		bones.SetTransformations(new Vector3(0f, 1f, 0f), new Vector3(0f, 90f, 0f), 1f);
		Console.WriteLine("  SetTransformations: at " + bones.transform.localPosition + ", turned " + bones.transform.localEulerAngles);
	}

	/// <summary>
	/// Builds one fighter from health 100, attack 30, defense 20, counter 10% and super move 50,
	/// and prints its derived numbers. The same fighter object is reused for SetDefenses with
	/// rising opponent damage of 60, 120 and 200.
	/// </summary>
	static void Round()
	{
		var info = new CharacterInformation(100, 30, 20, 10, 50);
		Console.WriteLine("> CharacterInRound(health 100, attack 30, defense 20, counter 10%, super move 50)");
		var fighter = new CharacterInRound(info, 2, 7, 1);
		Console.WriteLine("  total damage " + fighter.totalDamage + ", super move damage " + fighter.superMoveDmg + ", lucky hit " + fighter.luckyHit + ", training " + fighter.trainingScore);
		foreach (var opponentDamage in new[] { 60, 120, 200 }) {
			fighter.SetDefenses(opponentDamage);
			Console.WriteLine("> SetDefenses(" + opponentDamage + "): " + fighter.defensesCount + " defenses");
		}
	}

	public static TutorialPigAndPopup BuildTutorial()
	{
		// Before the tutorial wakes, Pico (with a PicoSpine) and Sensei are put under the left
		// placeholder, and the right placeholder is switched off.
		return Build<TutorialPigAndPopup>("Tutorial", t => {
			foreach (var name in new[] { "Pico", "Sensei" }) {
				var figure = new GameObject(name);
				figure.transform.SetParent(t.transform.Find("popupPlaceHolderLeft"));
				if (name == "Pico")
					figure.AddComponent<PicoSpine>();
			}
			t.transform.Find("popupPlaceHolderRight").gameObject.SetActive(false);
		});
	}

	static void Tutorial()
	{
		var tutorial = BuildTutorial();
		var left = tutorial.transform.Find("popupPlaceHolderLeft");
		// Cast<Transform>() enumerates the placeholder's direct children, so only the figures
		// placed under it are named.
		Console.WriteLine("> the left placeholder holds: " + string.Join(", ", left.Cast<Transform>().Select(t => t.name)));
		tutorial.Hide();
		Console.WriteLine("> Hide(): it holds " + string.Join(", ", left.Cast<Transform>().Select(t => t.name)) + "; tutorial " + (tutorial.gameObject.activeSelf ? "shown" : "hidden"));
	}
}
