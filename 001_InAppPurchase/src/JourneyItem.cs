/*
 * A journey model that plays idle, open and pressed animations with matching sounds and moves
 * between road pivots. Awake must run first: it caches the transform and Animation and disables
 * the component, so LateUpdate stays off until a move. MoveTo picks a target camera under the
 * destination and tweens the transform there. While the tween runs, LateUpdate re-centers the item
 * every frame through updateAction. When the tween finishes, and after any move sound ends, the
 * item re-centers on itself, disables itself and plays idle, and the end of the idle animation
 * calls the caller's callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class JourneyItem : MonoBehaviour
{
	/// <summary>
	/// Cross-fade time in seconds handed to every random clip played in PlayAnimation.
	/// </summary>
	protected const float CROSS_FADEDURATION = 0.2f;

	[NonSerialized]
	public Transform mtrans;

	[NonSerialized]
	protected Animation mAnimation;

	[SerializeField]
	private AnimationClip[] idleAnimations;

	[SerializeField]
	private AnimationClip[] openAnimations;

	[SerializeField]
	private AnimationClip[] pressedAnimations;

	[SerializeField]
	private AudioClip[] idleSounds;

	[SerializeField]
	private AudioClip[] openSounds;

	[SerializeField]
	private AudioClip[] pressedSounds;

	[SerializeField]
	private AudioClip[] moveToSounds;

	[NonSerialized]
	public Camera cameraA;

	[NonSerialized]
	public Camera cameraB;

	private TweenTransform moveTweener;

	private Action updateAction;

	[SerializeField]
	private UISprite contentSprite;

	[NonSerialized]
	public CoinJourneyItem.CoinJourneyItemType type;

	[NonSerialized]
	public bool onLeft;

	/// <summary>
	/// Objects parented under the item by AddContent, all destroyed together by DestroyContents.
	/// </summary>
	private readonly List<Component> contents = new List<Component>();

	/// <summary>Shows the content for the type (the sprite of that pile of coins).</summary>
	public void SetContent(CoinJourneyItem.CoinJourneyItemType type)
	{
		this.type = type;
		if (contentSprite)
		{
			// The sprite name is "Coins " followed by the enum member's name, so each type needs a
			// sprite of that name in the atlas.
			contentSprite.spriteName = "Coins " + type;
		}
	}

	/// <summary>Holds the object (a loaded model) as the item's content.</summary>
	public void AddContent(Component content)
	{
		content.transform.SetParent(mtrans);
		contents.Add(content);
	}

	public void DestroyContents()
	{
		foreach (Component content in contents)
		{
			UnityEngine.Object.Destroy(content.gameObject);
		}
		// Cleared after destroying, so a second call does not touch destroyed objects.
		contents.Clear();
	}

	public virtual void Awake()
	{
		mtrans = base.transform;
		mAnimation = GetComponent<Animation>();
		// Starting disabled keeps LateUpdate, and so updateAction, from running before MoveTo
		// enables the component.
		base.enabled = false;
	}

	public void MoveTo(Transform to, Action callback, float duration = 1f)
	{
		Transform cameraTransform = to.Find("Camera");
		Camera camera = null;
		if (cameraTransform)
		{
			camera = cameraTransform.GetComponent<Camera>();
		}
		// A clone found under the target overwrites the camera found above, so the clone wins when
		// both exist.
		Transform cameraClone = to.Find("Camera(Clone)");
		if (cameraClone)
		{
			camera = cameraClone.GetComponent<Camera>();
			MonoBehaviour.print("found camera: " + camera.name);
		}
		// cameraB changes only here; when no camera is found and cameraA is unset, it keeps its
		// value from an earlier move.
		if (camera || cameraA)
		{
			if (camera)
			{
				cameraB = camera;
			}
			else if (cameraTransform)
			{
				GameObject cameraObject = UnityEngine.Object.Instantiate(cameraTransform.gameObject);
				cameraObject.name = cameraTransform.name;
				cameraB = cameraObject.GetComponent<Camera>();
				cameraB.transform.parent = to;
			}
		}
		UTools.DeactivateComponents<Camera>(mtrans);
		// Every frame of the move, LateUpdate re-centers the item relative to the destination's
		// camera.
		updateAction = delegate
		{
			CenterBasedBsedOnCamera(to);
		};
		base.enabled = true;
		// One TweenTransform is added on the first move and reused by every later move.
		if (moveTweener == null)
		{
			moveTweener = base.gameObject.AddComponent<TweenTransform>();
		}
		moveTweener.from = mtrans;
		moveTweener.to = to;
		moveTweener.duration = duration;
		// The finish handler is added as one-shot, so handlers from earlier moves do not pile up
		// on the reused tweener.
		EventDelegate.Add(moveTweener.onFinished, delegate
		{
			Action action = delegate
			{
				if (cameraTransform)
				{
					cameraTransform.gameObject.SetActive(true);
				}
				CenterBasedBsedOnCamera(mtrans);
				// Disabling stops LateUpdate from re-centering on the destination after this final
				// centering on the item's own transform.
				base.enabled = false;
				PlayIdle(callback);
			};
			// When a move sound is still playing, the finish step is attached as a handler instead
			// of running at once.
			if (moveToSounds != null && UTools.IsAnyClipPlaying(moveToSounds))
			{
				EventDelegate.Add(F.OneOff(moveToSounds[0]), delegate
				{
					action();
				});
			}
			else
			{
				action();
			}
		}, true);
		moveTweener.Play(true);
		if (moveToSounds != null)
		{
			UTools.PlaySound(moveToSounds);
		}
	}

	public virtual void Show()
	{
	}

	public virtual void PlayIdle(Action callback = null)
	{
		PlayAnimation(callback, idleSounds, idleAnimations);
	}

	public virtual void PlayOpen(Action callback)
	{
		PlayAnimation(callback, openSounds, openAnimations);
	}

	public void PlayPressed(Action callback = null)
	{
		PlayAnimation(callback, pressedSounds, pressedAnimations);
	}

	/// <summary>
	/// Plays a random clip and registers a looper under this instance's ID. The looper's first
	/// delegate reports whether that clip still plays, and is false when there are no clips. Its
	/// second delegate calls the callback and removes the looper. A random sound from soundClips is
	/// started alongside.
	/// </summary>
	protected void PlayAnimation(Action callback, AudioClip[] soundClips, AnimationClip[] animationClips)
	{
		// A mismatch between clip and sound counts is only logged; playback still goes ahead.
		if (!UTools.ReferenceIsNull(animationClips) && !UTools.ReferenceIsNull(soundClips) && animationClips.Length != soundClips.Length)
		{
			D.Error("Animation clips and sound clips does not match index. I might be sloppy but I'm not so sure toights anymore...");
		}
		string clipName = null;
		if (!UTools.ReferenceIsNull(animationClips))
		{
			clipName = mAnimation.PlayRandom(animationClips, CROSS_FADEDURATION);
		}
		ActionLoop actionLoop = new ActionLoop(delegate
		{
			if (UTools.ReferenceIsNull(animationClips))
			{
				return false;
			}
			return mAnimation.IsPlaying(clipName);
		}, delegate
		{
			if (callback != null)
			{
				callback();
			}
			UpdateHandler.instance.RemoveActionLooper(GetInstanceID());
		});
		actionLoop.loop = false;
		UpdateHandler.instance.AddActionLooper(GetInstanceID(), actionLoop);
		if (!UTools.ReferenceIsNull(soundClips))
		{
			soundClips.PlayRandomly();
		}
	}

	private void LateUpdate()
	{
		if (updateAction != null)
		{
			updateAction();
		}
	}

	/// <summary>
	/// With cameraB set, the item keeps the same view-space offset it had under cameraA, but
	/// re-expressed in cameraB's space at the target. It needs cameraA set, because cameraA's
	/// matrix is read. The scale's x is multiplied by cameraA's aspect over cameraB's, e.g. 16:9
	/// over 4:3 gives about 1.333.
	/// </summary>
	public virtual void CenterBasedBsedOnCamera(Transform transformB)
	{
		if (cameraB)
		{
			base.transform.localRotation = Quaternion.identity;
			Vector3 position = base.transform.position;
			Vector3 viewPosition = cameraA.worldToCameraMatrix.MultiplyPoint(position);
			Vector3 targetPosition = transformB.position;
			Vector3 targetViewPosition = cameraB.worldToCameraMatrix.MultiplyPoint(targetPosition);
			Vector3 aspectScale = new Vector3(cameraA.aspect / cameraB.aspect, 1f, 1f);
			Vector3 localScale = Vector3.Scale(Vector3.Scale(base.transform.localScale, transformB.localScale), aspectScale);
			// Difference between the item's world position and its view-space position, subtracted
			// from the target's view position before converting back to world.
			Vector3 offset = base.transform.position - viewPosition;
			Vector3 newPosition = cameraB.cameraToWorldMatrix.MultiplyPoint(targetViewPosition - offset);
			Rotation rotation = new Rotation(base.transform.rotation, Coord.WP8);
			base.transform.localScale = localScale;
			base.transform.position = newPosition;
			Quaternion quaternion = cameraB.cameraToWorldMatrix.rotation * Coord.Point3(Coord.WP8, 0, 0.001f, -0.001f);
			base.transform.localRotation = quaternion * (Quaternion)rotation;
			return;
		}
		// Without cameraB the item snaps onto the target, turned 180° about Y, and the tween's
		// target vector is refreshed. This path needs moveTweener, which MoveTo creates.
		mtrans.localScale = Vector3.one;
		mtrans.localRotation = Quaternion.Euler(0f, 180f, 0f);
		mtrans.position = transformB.transform.position;
		moveTweener.UpdateTargetVector();
	}
}
