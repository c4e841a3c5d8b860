/*
 * A level-up panel. Show(stats, time, callback) fills the labels from stats, tweens the panel
 * toward the ortho camera, adds a particle manager to each child, fires shot controllers, and
 * stores stats and callback. The parameterless Show fades the overlay sprite to 0.8 over half a
 * second, then hands Hide to the stored callback, so the caller decides when to close. Hide clears
 * both stored values, so the three-argument Show must come before Show() for the callback to run.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public partial class LevelUp : UIModule
{
	private const float fadeInOutSpriteEndOpacity = 0.8f;

	[SerializeField]
	private UISprite fadeInOutSprite;

	[SerializeField]
	private UILabel levelLabel;

	[SerializeField]
	private UILabel baseDamageAmountLabel;

	[SerializeField]
	private UILabel baseDamageLabel;

	[SerializeField]
	private UILabel characterNameLabel;

	[SerializeField]
	private UISprite baseDamageIcon;

	[SerializeField]
	private UISprite levelBarBg;

	private StatsForLevelUpAnimation _stats;

	private Action<Action> _newLevelShown;

	public override void Init()
	{
		base.Init();
		Hide();
	}

	public void Show(StatsForLevelUpAnimation stats, float animationTime, Action<Action> newLevelShown)
	{
		Array values = Enum.GetValues(typeof(CharacterClass));
		D.Debug("Level: " + stats.characterLevel);
		D.Debug("Child Count: " + base.transform.childCount);
		// Debug estimate of the child count: level times the number of classes plus the class
		// index. For example, level 2 with four classes and index 1 gives 9.
		D.Debug("Estimated: " + (stats.characterLevel * values.Length + (int)stats.characterClass));
		// The label shows the level reached, e.g. characterLevel 4 displays "5".
		levelLabel.text = (stats.characterLevel + 1).ToString(CultureInfo.InvariantCulture);
		characterNameLabel.text = stats.characterClass.ToDisplayString().ToUpper();
		TangramTrophy tangramTrophy = CharacterClassHelper.SpecTrophy(stats.characterClass);
		baseDamageIcon.spriteName = tangramTrophy.ToString();
		baseDamageLabel.text = tangramTrophy.ToString().ToUpper(CultureInfo.InvariantCulture);
		baseDamageAmountLabel.text = stats.baseDamage.ToString(CultureInfo.InvariantCulture);
		base.gameObject.layer = 2;
		// The tween and the coroutine below each take half of animationTime, e.g. 0.5 s each for 1
		// s.
		base.transform.tweenPositionScaleAndRotate(new Vector3(0f, 0f, 28f), MyOrthoCam.DEFAULT_POSIITON + new Vector3(0f, 350f), Easing.Type.SineIn, Easing.EaseMode.InOut, animationTime / 2f, (float)Screen.width / Screen.height, 0f, Quaternion.identity, null);
		F.EnumerateCoroutine(transform.tweenCoroutine(MyOrthoCam.DEFAULT_POSIITON + new Vector3(0f, 350f), Easing.Type.SineOut, Easing.EaseMode.In, animationTime / 2f, null));
		// Each call adds another particle manager to every direct child of the panel.
		foreach (Transform child in base.transform)
		{
			UbhItemManager ubhItemManager = child.gameObject.AddComponent<UbhItemManager>();
			ubhItemManager.SettingParticle(UbhItemManager.ParticleSetting.Type.OnHapen, 0, 15, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), SkinManager.instance.GetEffectLevelUp());
			ubhItemManager.ItemFinishTweeners();
			ubhItemManager.DestroyParticles(MyOrthoCam.DEFAULT_POSIITON.z + 28f + 1f);
			ubhItemManager.KeepParticleOnce(child.position, stats.characterLevel);
		}
		UbhShotCtrl labelShot = baseDamageAmountLabel.transform.parent.GetComponentInChildren<UbhShotCtrl>();
		if (labelShot)
		{
			NGUITools.SetActive(labelShot.gameObject, true);
			labelShot.Shot();
			// Each shot that fires schedules a coroutine that, one second later, deactivates every
			// shot controller under the panel.
			StartCoroutine(DelayUbhReferenceExistsToFalse());
		}
		UbhShotCtrl panelShot = baseDamageAmountLabel.transform.parent.parent.GetComponentInChildren<UbhShotCtrl>();
		if (panelShot)
		{
			NGUITools.SetActive(panelShot.gameObject, true);
			panelShot.Shot();
			StartCoroutine(DelayUbhReferenceExistsToFalse());
		}
		_stats = stats;
		_newLevelShown = newLevelShown;
	}

	public override void Show()
	{
		base.Show();
		F.EnumerateCoroutine(Show_(), this);
	}

	public override void Hide()
	{
		base.Hide();
		_stats = null;
		_newLevelShown = null;
	}

	// The fade comes in, then whoever asked is told that the new level is shown, and may end it
	private IEnumerator Show_()
	{
		// Alpha rises linearly: at 0.25 s it is 0.8 × 0.25 / 0.5 = 0.4. It is set to 0.8 after the
		// loop because the loop ends before exactly 0.5 s.
		for (float time = 0f; time < 0.5f; time += Time.deltaTime)
		{
			fadeInOutSprite.alpha = fadeInOutSpriteEndOpacity * time / 0.5f;
			yield return null;
		}
		fadeInOutSprite.alpha = fadeInOutSpriteEndOpacity;
		if (_newLevelShown != null)
		{
			// Hide is passed in so the listener can close the panel when it is done.
			_newLevelShown(Hide);
		}
	}

	// The shots have played out: their controllers go away
	private IEnumerator DelayUbhReferenceExistsToFalse()
	{
		yield return new WaitForSeconds(1f);
		foreach (UbhShotCtrl shot in GetComponentsInChildren<UbhShotCtrl>())
		{
			shot.gameObject.SetActive(false);
		}
	}
}
