/*
 * Shows a challenge's round scores as two rows of point sprites, one row per player. Init hides
 * every point by clearing its color. SetScore colors the first scores[0] sprites in the player's
 * row and the first scores[1] in the opponent's row. SetScoreAndAnimate does the same with the
 * player on the left, then fades and grows each shown point in turn before calling finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MedalProgressModule : UIModule
{
	[SerializeField]
	public UISprite medal;

	[SerializeField]
	public List<UISprite> youScore;

	[SerializeField]
	public List<UISprite> himScore;

	[SerializeField]
	public UILabel surrenderlbl;

	[SerializeField]
	public UISprite surrenderSprite;

	private UISprite animationSprite;

	[SerializeField]
	[Range(0f, 2f)]
	private float animationTime;

	[SerializeField]
	private float initialAnimationScale;

	public override void Init()
	{
		base.Init();
		foreach (UISprite item in youScore)
		{
			item.color = Color.clear;
		}
		foreach (UISprite item in himScore)
		{
			item.color = Color.clear;
		}
	}

	public void SetScoreAndAnimate(Challenge newChallenge, int width, Action finished = null)
	{
		if (newChallenge != null && newChallenge.scores != null)
		{
			// The counter sound plays only when this setting is true.
			if ((bool)UtilitySettings.Get("FromKounterAB"))
			{
				SELRITO_SoundManager.Instance.Play("TowerFight_Counter_Points", SELRITO_SoundManager.SoundType.sfx);
			}
			StartCoroutine(Animate(newChallenge, width, finished));
		}
	}

	public void SetScore(Challenge newChallenge, int width, bool playerIsLeft, bool onWhiteBackground)
	{
		// A surrendered challenge leaves the points as they were.
		if (newChallenge != null && !newChallenge.surrendered)
		{
			animationSprite = medal;
			SetScore(newChallenge, width, animationSprite, playerIsLeft, onWhiteBackground);
		}
	}

	public override void Hide()
	{
		base.Hide();
	}

	// The rounds won show one after the other, each over the animation time, growing from the initial scale
	private IEnumerator Animate(Challenge challenge, int width, Action finished)
	{
		SetScore(challenge, width, medal, true, false);
		// Visible points are collected before animating, the player's first, then the opponent's.
		List<UISprite> points = youScore.FindAll(p => p.color.a > 0f);
		points.AddRange(himScore.FindAll(p => p.color.a > 0f));
		foreach (UISprite point in points)
		{
			Color color = point.color;
			for (float time = 0f; time < animationTime; time += Time.deltaTime)
			{
				// Color, alpha included, scales from zero. With initialAnimationScale 0.5, halfway
				// through the scale is 0.75. The whole animation lasts the number of points times
				// animationTime.
				point.color = color * (time / animationTime);
				point.transform.localScale = Vector3.one * (initialAnimationScale + (1f - initialAnimationScale) * time / animationTime);
				yield return null;
			}
			point.color = color;
			point.transform.localScale = Vector3.one;
		}
		if (finished != null)
		{
			finished();
		}
	}

	// The player's rounds won on the player's side, the opponent's on the other, dark on a white background
	private void SetScore(Challenge challenge, int width, UISprite sprite, bool playerIsLeft, bool onWhiteBackground)
	{
		sprite.width = width;
		Color shown = onWhiteBackground ? new Color(0f, 0f, 0f) : Color.white;
		List<UISprite> left = playerIsLeft ? youScore : himScore;
		List<UISprite> right = playerIsLeft ? himScore : youScore;
		for (int i = 0; i < left.Count; i++)
		{
			// With scores[0] = 2 and three sprites, the first two show and the third is cleared.
			// scores needs at least two entries.
			left[i].color = i < challenge.scores[0] ? shown : Color.clear;
		}
		for (int i = 0; i < right.Count; i++)
		{
			right[i].color = i < challenge.scores[1] ? shown : Color.clear;
		}
	}
}
