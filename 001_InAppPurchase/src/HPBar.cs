/*
 * Health bar with a quickly moving fill and a trailing red bar. StartHp uses MaxHpWidget's width
 * as the full pixel width. AddDamage clamps the health fraction to the range 0 to 1 and restarts
 * both tweens: the main fill moves toward the new value over hp_bar_delay, and the red bar chases
 * the main fill's amount over the longer hp_redbar_delay, which leaves a visible gap that closes.
 */
using UnityEngine;

public class HpBar : UIModule
{

		[SerializeField]
		UISprite hp;					//red
		[SerializeField]
		UISprite hp_redbar;				//orange red background
		[SerializeField]
		UILabel nameLabel;
		[SerializeField]
		UITexture icon;
		[SerializeField]
		UISprite ring;
		[SerializeField]
		float hp_redbar_delay = 2.0f;
		[SerializeField]
		float hp_bar_delay = 0.8f;
		[SerializeField]
		ParticalHelper _particalHelper;
		[SerializeField]
		UIWidget MaxHpWidget;

		Tweener hp_redbar_tweener;
		Tweener hp_tweener;

		float lerpHealth;

		float currentHealth;
		float currentRedBarHealth;
		float targetHp;
		
		public override void Init()
		{
				base.Init();
				this.gameObject.SetActive(false);
		}

		public void StartHp(bool isUser)
		{
				targetHp = MaxHpWidget.width;
				this.gameObject.SetActive(true);
		}

		public void AddDamage(float hpLoss)
		{
				// Adds hpLoss as given, so a negative value lowers health. The result is clamped,
				// so 0.3 plus 0.9 stays at 1.
				currentHealth = Mathf.Clamp01(currentHealth + hpLoss);	
				// Destroys a running tween before making a new one, so only one tween per bar is
				// ever active.
				if (hp_tweener != null) {
						hp_tweener.Destroy();
				}
				hp_tweener = hp.gameObject.Tween(string.Format("hp_bar{0}", UserIndex), hp_bar_delay, Animate_Hp, AnimationFinished_Hp);
				if (hp_redbar_tweener != null) {
						hp_redbar_tweener.Destroy();
				}
				hp_redbar_tweener = hp_redbar.gameObject.Tween(string.Format("hp_damage/redbar{0}", UserIndex), hp_redbar_delay, Animate_Hp_RedBar, AnimationFinished_Hp_RedBar);
		}
		
		void Animate_Hp(Tweener.InternalState state, float factor)
		{
				currentRedBarHealth = LerpUtility.Lerp(currentRedBarHealth, currentHealth, factor);
				hp.fillAmount = currentRedBarHealth;
				// With targetHp 300 and a fraction of 0.5, the bar is 150 pixels wide.
				hp.width = Mathf.RoundToInt(currentRedBarHealth * targetHp);
		}

		void AnimationFinished_Hp(Tweener.InternalState state)
		{
				if (state != Tweener.InternalState.FinishedByReachingToDestination) {
						return;
				}
		}

		void Animate_Hp_RedBar(Tweener.InternalState state, float factor)
		{
				// Follows the main fill's current amount, not currentHealth, so the red bar trails
				// wherever the main fill is.
				lerpHealth = LerpUtility.Lerp(hp_redbar.fillAmount, hp.fillAmount, 2 * factor * DeltaUtilities.TIME_SCALE);

				hp_redbar.fillAmount = lerpHealth;
				hp_redbar.width = Mathf.RoundToInt(lerpHealth * targetHp);
		}

		void AnimationFinished_Hp_RedBar(Tweener.InternalState state)
		{
				if (state != Tweener.InternalState.FinishedByReachingToDestination) {
						return;
				}
		}
}
