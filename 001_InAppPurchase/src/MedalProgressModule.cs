using System;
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
		foreach (UISprite item2 in himScore)
		{
			item2.color = Color.clear;
		}
	}

	public void SetScoreAndAnimate(Challenge newChallenge, int width, Action finished = null)
	{
		if (newChallenge != null && newChallenge.scores != null)
		{
			if ((bool)UtilitySettings.Get("FromKounterAB"))
			{
				SELRITO_SoundManager.Instance.Play("TowerFight_Counter_Points", SELRITO_SoundManager.SoundType.sfx);
			}
			StartCoroutine(Animate(newChallenge, width, finished));
		}
	}

	public void SetScore(Challenge newChallenge, int width, bool playerIsLeft, bool onWhiteBackground)
	{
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
}
