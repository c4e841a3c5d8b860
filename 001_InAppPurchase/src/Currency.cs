/*
 * Shows the player's coin total in a label whose background sprite is widened to fit it, and
 * forwards taps on its button to onCurrencyButtonPress. Show compares the shown amount with the
 * account manager's coins and, when they differ, redraws the label and asks TapJoyManager for the
 * currency. Animated updates run one at a time: while one runs, later requests are queued in a
 * list and replayed in order from the finished callback. Increases also float a "+N" label through
 * the nested ExtraLabel. Init must run before the other members, since it sets up the button
 * handler and the sound randomizer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Currency : UIModule
{

		private const int BACKGROUND_MARGIN = 27;
		private const string ANIMATE_COINS_COROUTINE_NAME = "AnimateCoins";
		[SerializeField]
		private GameObject button;
		[SerializeField]
		private ParticleSystem buttonParticleSystem;
		[SerializeField]
		private UISprite currencyBg;
		[SerializeField]
		private UILabel currencyLabel;
		[SerializeField]
		private float countAnimationTime;
		[SerializeField]
		private AudioClip[] coinSounds;
		[SerializeField]
		private ExtraLabel extraLabel;

		/// <summary>
		/// Built in Init from coinSounds, so it is null until Init runs.
		/// </summary>
		private RandomObjectFromArray<AudioClip> _randomizedCoinClips;

		/// <summary>
		/// Argument handed to the "AnimateCoins" coroutine by name: the target amount, whether the
		/// button animates too, and the callback that releases the queue.
		/// </summary>
		private class AnimationProperties
		{
				public int coins = 0;
				public bool animateButtonAlso = false;
				public Action finished = null;
		}

		public Action<GameObject> onCurrencyButtonPress;

		public int TotalMedals
		{
				get { return SmartSocialManager.Instance.GetAccountManager().medals; }
		}

		private int _currentCurrency = 0;
		private int _currentlyDisplayedCurrency = 0;
		private Transform _buttonTransform;
		/// <summary>
		/// Used first-in first-out despite its name: AnimateNextFromStack always takes entry 0.
		/// </summary>
		private List<Action> _currencyAnimationStack = new List<Action>();
		private bool _animatingCurrency = false;
		private int coinSoundIndex;

		public override void Init()
		{
				button.OnTap(OpenCurrency);
				_buttonTransform = button.transform;
				_randomizedCoinClips = new RandomObjectFromArray<AudioClip>(coinSounds);
				coinSoundIndex = -1;
		}

		void OpenCurrency(GameObject go)
		{
				if (onCurrencyButtonPress != null) {
						onCurrencyButtonPress(go);
				}
		}

		void ShowCollider(bool showColider)
		{
				button.GetComponent<Collider>().Show(showColider);
		}

		public override void Show()
		{
				ShowCollider(true);
				var am = SmartSocialManager.Instance.GetAccountManager();
				// The label is redrawn only on a change. For example, 1200 shown and 1250 in the
				// account rewrites the label and asks for the currency again; 1250 and 1250 does
				// neither.
				if (_currentlyDisplayedCurrency != am.coins) {
						UpdateCurrency(am.coins);
						_currentlyDisplayedCurrency = am.coins;
                        Logg.Log("TapjoyManager.OnTapjoyCurrencyResponse37");
						TapJoyManager.Instance.RequestCurrency();
				}
		}

		public override void Hide()
		{
				ShowCollider(false);
				IPoolManager<UILabel> labelPool = ClearPoolFactory.GetPoolManagerInstance<UILabel, ClearPool>();
				// Shows every label held by the UILabel pool.
				labelPool.ShowAll();
		}

		private void UpdateCurrencyWithAnimation(int currency)
		{
				// The flag is cleared only by the finished callback below, so that callback must
				// run for any later queued update to start.
				if (_animatingCurrency == false) {
						_animatingCurrency = true;
						// Only an increase plays the floating label and animates the button. For
						// example, 500 to 800 shows "+300", while 800 to 500 runs the coin
						// animation alone.
						bool currencyAdded = currency > _currentlyDisplayedCurrency;
						int previousCurrency = _currentlyDisplayedCurrency;
						// Set before the animation starts, so a queued update compares against the
						// new target and not against the digits still on screen.
						_currentlyDisplayedCurrency = currency;

						if (currencyAdded) {
								extraLabel.Stop();
								extraLabel.Play(currency - previousCurrency);
						}

						Action animateCoins = () => StartCoroutine(ANIMATE_COINS_COROUTINE_NAME, new AnimationProperties() {
								coins = currency,
								animateButtonAlso = currencyAdded,
								finished = () => {
										if (currencyAdded) {
												extraLabel.Stop();
										}
										_animatingCurrency = false;
										AnimateNextFromStack();
								}
						});
						if (currencyAdded) {
								// Sound index starts at 0 for an increasing animation.
								coinSoundIndex = 0;
								StartCoroutine(() => animateCoins());
						} else {
								animateCoins();
						}
				} else {
						// Each queued action reads _currentCurrency when it runs, not when it was
						// queued. If 150 and then 200 arrive during an animation, both actions run
						// with 200; the second sees no increase and only animates.
						_currentCurrency = currency;
						_currencyAnimationStack.Add(() => {
								UpdateCurrencyWithAnimation(_currentCurrency);
						});
				}
		}

		private void AnimateNextFromStack()
		{
				if (_currencyAnimationStack.Count > 0) {
						var action = _currencyAnimationStack[0];
						_currencyAnimationStack.RemoveAt(0);
						action();
				}
		}

		private void UpdateCurrency(int currency)
		{
				// "{0:n0}" adds group separators and no decimals, e.g. 12345 becomes "12,345" in
				// an English culture; SetBackgroundWidth then fits the new label width.
				currencyLabel.text = String.Format("{0:n0}", currency);
				SetBackgroundWidth();
		}

		void SetBackgroundWidth()
		{
				// The background is the label width plus 27 on each side: a 100-wide label gives a
				// 154-wide background.
				currencyBg.width = currencyLabel.width + (2 * BACKGROUND_MARGIN);
		}

		[System.Serializable]
		class ExtraLabel
		{
				[SerializeField]
				UILabel _label;
				[SerializeField]
				AnimationCurve alphaCurve;
				[SerializeField]
				AnimationCurve positionCurve;
				[SerializeField]
				int startYPos;
				[SerializeField]
				int endYPos;
				[SerializeField]
				float animationTime;

				/// <summary>
				/// Sets the interrupted flag of the running Play; null when nothing is running.
				/// </summary>
				Action<bool> _currentAnimationStopAction;

				public void Stop()
				{
						StopPreviousAnimationIfAny();
				}

				/// <summary>
				/// Each call makes a fresh interrupted flag that only its own two tween callbacks
				/// capture. Stopping sets that flag, so an older tween that is still running blanks
				/// the label on its next step and skips its completion, while the newer tween is
				/// unaffected.
				/// </summary>
				public void Play(int amount, Action doneAction = null)
				{
						StopPreviousAnimationIfAny();
						var pos = _label.transform.localPosition;
						pos.y = startYPos;
						_label.transform.localPosition = pos;
						// "N0" formats with group separators and no decimals, e.g. 1500 becomes
						// "+1,500" in an English culture.
						_label.text = "+" + amount.ToString("N0");
						_label.alpha = 1;
						bool interrupted = false;
						_currentAnimationStopAction = (intrrpt) => interrupted = intrrpt;
						GameTweenerModule.TweenValue(_label, animationTime, (factor) => {
								if (interrupted) {
										_label.alpha = 0;
										return;
								}
								pos = _label.transform.localPosition;
								// The position curve shapes the motion between the two heights: a
								// curve value of 0.5 halfway through puts y midway between
								// startYPos and endYPos.
								pos.y = LerpUtility.Lerp(startYPos, endYPos, positionCurve.Evaluate(factor));
								_label.transform.localPosition = pos;
								_label.alpha = alphaCurve.Evaluate(factor);
						}, () => {
								if (interrupted) {
										return;
								}
								// On normal completion the label returns to its start height,
								// fully transparent, before doneAction runs.
								pos = _label.transform.localPosition;
								pos.y = startYPos;
								_label.transform.localPosition = pos;
								_label.alpha = 0;
								if (doneAction != null) {
										doneAction();
								}
						});
				}

				void StopPreviousAnimationIfAny()
				{
						if (_currentAnimationStopAction != null) {
								_currentAnimationStopAction(true);
						}
						_currentAnimationStopAction = null;
				}
		}
}
