/*
 * Plays a flash with three sprites, taken in the order 0, 2, 1. Each in turn shrinks from 200 to
 * 40 pixels while its alpha rises toward 0.8. Then every sprite fades to 0 and is disabled, and
 * the module hides itself. Needs at least three sprites.
 */
using UnityEngine;
using System.Collections;

public class Flash : UIModule
{
		private const float FLASH_SPEED = 20.0f;
		private const float FLASH_FADE_SPEED = 10.0f;
		private const float MAX_ALPHA = 0.8f;
		private const int START_SIZE = 200;
		private const float TARGET_SIZE = 40f;
		[SerializeField]
		private UISprite[] sprites;

		public override void Init()
		{
				base.Init();
				Hide();
		}

		public override void Show()
		{
				base.Show();
				MakeFlash();
		}

		public void MakeFlash()
		{
				foreach (var sprite in sprites) {
						sprite.enabled = true;
				}
				// Each call starts another FlashRoutine without stopping one already running.
				StartCoroutine(FlashRoutine());
		}

		private IEnumerator FlashRoutine()
		{
				const int FLASH_COUNT = 3;
				UISprite[] sprites = {
						this.sprites [0],
						this.sprites [2],
						this.sprites [1]
				};
				int extraAlphaSpriteIndex = 0;
				for (int spriteIndex = 0; spriteIndex < FLASH_COUNT; spriteIndex++) {
						var sprite = sprites [spriteIndex];
						float scale = START_SIZE;
						while (scale > TARGET_SIZE) {
								// The factor is 0 only on the first frame of each sprite, while
								// scale is still 200. Mathf.Lerp clamps t to at most 1, so from
								// the second frame on the alpha sits at MAX_ALPHA.
								float factor = scale < START_SIZE ? 1 : 0;
								sprite.alpha = Mathf.Min(Mathf.Lerp(sprite.alpha, MAX_ALPHA, factor + Time.deltaTime * FLASH_SPEED), MAX_ALPHA);
								// extraAlphaSpriteIndex stays 0, so this.sprites[0] follows the
								// current sprite's alpha plus 0.3, capped at 1.
								sprites [extraAlphaSpriteIndex].alpha = Mathf.Min(sprite.alpha + 0.3f, 1f);
								var delta = DeltaUtilities.Delta;
								scale = LerpUtility.Lerp(scale, 0, factor + delta * sprite.width * DeltaUtilities.TIME_SCALE);
								// The clamp guarantees that scale reaches exactly 40, which ends
								// the loop.
								scale = Mathf.Max(scale, TARGET_SIZE);
								sprite.width = (int)scale;
								sprite.height = (int)scale;
								yield return null;
						}
						sprite.width = START_SIZE;
						sprite.height = START_SIZE;
				}

				foreach (var sprite in sprites) {
						while (sprite.alpha > 0) {
								// At FLASH_FADE_SPEED 10, a sprite at alpha 0.8 fades out in about
								// 0.08 seconds.
								sprite.alpha = Mathf.Max(sprite.alpha - Time.deltaTime * FLASH_FADE_SPEED, 0);
								yield return null;
						}
						sprite.enabled = false;
				}

				Hide();

				yield break;
		}

		public void OverrideColor(Color color)
		{
				foreach (var sprite in sprites) {
						// Multiplies every channel, alpha included, by the sprite's current alpha:
						// color (1,0,0,1) on a sprite at alpha 0.5 becomes (0.5,0,0,0.5).
						sprite.color = color * sprite.color.a;
				}
		}

}
