using System.Linq;
using UnityEngine;
using Xunit;

public class FightEffectsTests
{
	[Fact]
	public void SuperMoveSetsUpItsEffectsAndCallsBackAfterItsClip()
	{
		// A freshly built super move starts with its halo off and its burn effect parented under
		// it at local y -0.58.
		var superMove = Effects.BuildSuperMove();
		Assert.False(superMove.transform.Find("halo").gameObject.activeSelf);
		Assert.Same(superMove.transform, superMove.burneffect.transform.parent);
		Assert.Equal(-0.58f, superMove.burneffect.transform.localPosition.y);
		// The callback must fire about the clip's 0.5 s length after Animate, and the window up to
		// 0.54 allows a little overshoot.
		float start = Time.time, calledBack = -1f;
		superMove.Animate(new AnimationClip { name = "Travel", length = 0.5f }, () => calledBack = Time.time);
		Program.Frames(20);
		Assert.InRange(calledBack - start, 0.49f, 0.54f);
		// Explode must stop a burn effect that is playing.
		superMove.burneffect.Play();
		superMove.Explode();
		Assert.False(superMove.burneffect.isPlaying);
	}

	[Fact]
	public void BarsFollowTheirFactorsAndTheDamage()
	{
		var energy = Program.Build<EnergyBar>("EnergyBar");
		// With a 40-wide background and a precision factor of 0.5, the precision bar is expected
		// at width 163; a spam factor of 0.25 gives width 30 and fill 0.25.
		energy.transform.Find("bgBar").GetComponent<UISprite>().width = 40;
		energy.accBarPrecFactor = 0.5f;
		Assert.Equal(163, energy.transform.Find("accBarPrec").GetComponent<UISprite>().width);
		energy.accBarSpamFactor = 0.25f;
		Assert.Equal((30, 0.25f), (energy.transform.Find("accBarSpam").GetComponent<UISprite>().width, energy.transform.Find("accBarSpam").GetComponent<UISprite>().fillAmount));
		energy.Hide();
		Assert.False(energy.gameObject.activeSelf);

		// MaxHpWidget is set to 300 before Build returns, so the final width of 180 for both bars
		// is 0.6 of it.
		var hpBar = Program.Build<HpBar>("HpBar", h => Program.Part<UIWidget>(h, "MaxHpWidget").width = 300);
		hpBar.Init();
		// Init leaves the bar hidden until StartHp shows it.
		Assert.False(hpBar.gameObject.activeSelf);
		hpBar.StartHp(true);
		hpBar.AddDamage(0.6f);
		// Five frames after the damage, the hp fill is still on its way to 0.6; sixty more frames
		// let both the hp and the red bar settle at 0.6.
		Program.Frames(5);
		var hp = hpBar.transform.Find("hp").GetComponent<UISprite>();
		var red = hpBar.transform.Find("hp_redbar").GetComponent<UISprite>();
		Assert.InRange(hp.fillAmount, 0.01f, 0.59f);
		Program.Frames(60);
		Assert.Equal((0.6f, 0.6f, 180, 180), (hp.fillAmount, red.fillAmount, hp.width, red.width));
	}

	[Fact]
	public void FlashesFadeOutAndTheWhiteFlashFollowsTheTimeScale()
	{
		// The flash is given three sprites before Init. Once it has faded, the object is inactive
		// and every sprite, inactive ones included, is disabled.
		var flash = Program.Build<Flash>("Flash", f => Scene.Set(f, "sprites", Effects.Sprites(f, 3, 200)));
		flash.Init();
		flash.Show();
		Assert.True(Program.FramesUntil(() => !flash.gameObject.activeSelf));
		Assert.All(flash.GetComponentsInChildren<UISprite>(true), s => Assert.False(s.enabled));

		int[] frames = new int[2];
		// The white flash is timed at time scales 1 and 2, and the higher scale must take more
		// frames to reach alpha 0. The scale is put back to 1 afterwards because GameState.Local
		// is shared.
		foreach (var scale in new[] { 1f, 2f }) {
			GameState.Local.timeScale = scale;
			var white = Program.Build<WhiteThingy>("WhiteThingy");
			var sprite = white.transform.Find("sprite").GetComponent<UISprite>();
			white.MakeFlash();
			int start = Program.framesRun;
			Program.FramesUntil(() => !sprite.enabled);
			frames[(int)scale - 1] = Program.framesRun - start;
			Assert.Equal(0f, sprite.alpha);
		}
		GameState.Local.timeScale = 1f;
		Assert.True(frames[1] > frames[0]);
	}

	[Fact]
	public void GlowPulsesGrassSwaysGearTurnsGrayAndBonesScale()
	{
		var glow = Program.Build<GlowEffectAnimator>("Glow", g => g.gameObject.AddComponent<UIWidget>());
		Program.Frames(1);
		// One frame in, the pulsing glow's widget width lies between 100 and 127.
		Assert.InRange(glow.GetComponent<UIWidget>().width, 100, 127);

		var grass = Program.Build<Grass>("Grass", g => {
			// The curve runs from 0 to 1 and the multiplier is 0.5, which bounds the bend
			// multiplier the material reads.
			g.curveContainer.animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
			g.curveContainer.bendMultiplier = 0.5f;
			var blade = new GameObject("Blade").AddComponent<Renderer>();
			blade.material = new Material(Shader.Find("Grass"));
			blade.transform.SetParent(g.transform);
			blade.transform.localScale = new Vector3(1f, 2f, 1f);
		});
		Program.Frames(1);
		var bladeMaterial = grass.GetComponentInChildren<Renderer>().material;
		Assert.Equal(2f, bladeMaterial.GetFloat("_BendRange")); // the blade's height, as measured
		Assert.InRange(bladeMaterial.GetFloat("_BendMultiplier"), 0.001f, 0.5f); // somewhere on its curve

		var gear = Program.Build<CharacterGear>("Gear", g => {
			var skin = new GameObject("Body").AddComponent<SkinnedMeshRenderer>();
			skin.transform.SetParent(g.transform);
			skin.materials = new[] { new Material(Shader.Find("Champions/RimLight FB")) };
		});
		// Gray scale swaps the body material's shader, and Origin puts back the shader it had.
		gear.SetRenderMode(SkinRenderMode.GrayScale);
		Assert.Equal(CharacterGear.GRAYSCALE_SHADER_NAME, gear.skinnedMeshRenderer.materials[0].shader.name);
		gear.SetRenderMode(SkinRenderMode.Origin);
		Assert.Equal("Champions/RimLight FB", gear.skinnedMeshRenderer.materials[0].shader.name);

		// The localScale field set before Build is applied to the transform at once.
		var bones = Program.Build<CustomBoneTransformations>("Bone", b => Scene.Set(b, "localScale", 1.5f));
		Assert.Equal(1.5f, bones.transform.localScale.x);
	}
}

public class RoundAndTutorialTests
{
	[Theory]
	[InlineData(20, 10, 60, 0)]
	[InlineData(20, 10, 120, 3)]
	[InlineData(150, 100, 4, 4)]
	public void DefensesCoverTheOpponentsDamageBeyondTheCounters(int defense, int counter, int opponentDamage, int defenses)
	{
		// Each case sets defense and counter and the opponent's damage; the three cases pin the
		// defense count at 0, 3 and 4. totalDamage and superMoveDmg come straight from the 30 and
		// 50 passed in.
		var fighter = new CharacterInRound(new CharacterInformation(100, 30, defense, counter, 50), 2, 7);
		Assert.Equal((30, 50), (fighter.totalDamage, fighter.superMoveDmg));
		fighter.SetDefenses(opponentDamage);
		Assert.Equal(defenses, fighter.defensesCount);
	}

	[Fact]
	public void TutorialHideTakesAwayTheSpineFiguresOfTheShownPlaceholder()
	{
		// Hide must leave only Sensei under the left placeholder and deactivate the tutorial.
		var tutorial = Effects.BuildTutorial();
		tutorial.Hide();
		Assert.Equal(new[] { "Sensei" }, tutorial.transform.Find("popupPlaceHolderLeft").Cast<Transform>().Select(t => t.name));
		Assert.False(tutorial.gameObject.activeSelf);
	}
}
