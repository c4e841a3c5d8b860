/*
 * A road in the journey list, holding one pooled JourneyItem (pivotItem) and the sign, shadow, fog
 * and OK button around it. Init must supply the pool before SetItem or Recycle is called. SetItem
 * takes an item of the trophy type from the pool, reusing the current one when its name matches.
 * It also shows or hides fog, and for User trophies puts the opponent's picture on the item and
 * keeps it updated through a subscription. PositionItemOnCamera places the item in world space at
 * the point matching pivotStart within the panel. MoveItem tweens the item to another road's
 * pivot, and Recycle returns it and destroys the road.
 */
using System;
using UniRx;
using UnityEngine;

public class JourneyRoad : MonoBehaviour
{
	[NonSerialized]
	public GameObject cachedGameObject;

	[NonSerialized]
	public Transform cachedTransform;

	[NonSerialized]
	public UIWidget widget;

	[NonSerialized]
	public JourneyItem pivotItem;

	[SerializeField]
	public Transform pivotStart;

	[SerializeField]
	public Transform pivot;

	[SerializeField]
	private GameObject okButton;

	[SerializeField]
	private GameObject okButtonbg;

	[SerializeField]
	private GameObject titlesign;

	[SerializeField]
	private UILabel titleLabel;

	[SerializeField]
	private UILabel openBtnLabel;

	[SerializeField]
	private GameObject shadowSpot;

	[SerializeField]
	private GameObject fogObject;

	private Action<JourneyRoad> onClick;

	private ScrollView scrollview;

	private AbstractPool<JourneyItem> itemPool;

	private IDisposable pictureSubscription;

	// A road of the journey as the road adapter describes it
	[NonSerialized]
	public int roadNumber;

	[NonSerialized]
	public string prize;

	[NonSerialized]
	public string imageName;

	[NonSerialized]
	public string value;

	[NonSerialized]
	public string valueIndicator;

	[NonSerialized]
	public int medalRequirement;

	[NonSerialized]
	public JourneyItem itemToPop;

	[NonSerialized]
	public bool canOtherTake;

	private JourneyRoad()
	{
	}

	public JourneyRoad(GameObject roadPrefab, int roadNumber)
	{
		cachedGameObject = roadPrefab;
		this.roadNumber = roadNumber;
	}

	public void Init(ScrollView scrollview, AbstractPool<JourneyItem> itemPool)
	{
		this.scrollview = scrollview;
		this.itemPool = itemPool;
	}

	public void PositionItemOnCamera(UIPanel panel)
	{
		if (!(pivotStart == null) && !(pivot == null) && !(pivotItem == null))
		{
			// Maps pivotStart to a fraction of the panel, offset by -0.5. With a 400-wide widget
			// (integer half 200) and x 100, this gives 100/200 - 0.5 = 0, which is then scaled by
			// the panel size and added to the panel position.
			Vector3 relativePosition = new Vector3(-0.5f + pivotStart.localPosition.x / (widget.width / 2), -0.5f + pivotStart.localPosition.y / (widget.height / 2));
			Vector3 position = Vector3.Scale(new Vector3(panel.width, panel.height, 0f), relativePosition) + panel.cachedTransform.position;
			// This depth is used only for the screen-to-world conversion; the z is then replaced
			// with pivotStart's.
			position = new Vector3(position.x, position.y, panel.cachedTransform.parent.position.z - 100000f);
			Camera camera = F.NGUICameraForPanel(panel);
			position = camera.ScreenToWorldPoint(position);
			position = new Vector3(position.x, position.y, pivotStart.position.z);
			// The panel's camera becomes the item's cameraA, which CenterBasedBsedOnCamera later
			// reads.
			pivotItem.cameraA = camera;
			pivotItem.transform.position = position;
			pivotItem.transform.rotation = Quaternion.identity;
			pivotItem.Show();
			pivotItem.PlayIdle();
			// The road scales to zero, so only the positioned item stays visible.
			cachedTransform.localScale = Vector3.zero;
		}
	}

	public void SetTitle(string title)
	{
		titleLabel.text = title;
	}

	public void SetItem(JourneyContent.JourneyRoadObject journeyRoadObject)
	{
		TangramTrophy itemType = journeyRoadObject.itemType;
		// The previous subscription is disposed so that an earlier opponent's download cannot
		// overwrite the new picture.
		if (pictureSubscription != null)
		{
			pictureSubscription.Dispose();
		}
		// Pool items are looked up by the trophy's name, so an item whose name already matches is
		// kept instead of being recycled.
		if (pivotItem == null || pivotItem.name != itemType.ToString())
		{
			if (pivotItem != null)
			{
				itemPool.Recycle(pivotItem);
			}
			pivotItem = itemPool.Next(itemType.ToString());
		}
		Challenge challenge = journeyRoadObject.challenge;
		// Fog shows only for non-Mystery items without a challenge, and in that case each fog
		// renderer gets its own material copy.
		if (itemType == TangramTrophy.Mystery || challenge != null)
		{
			fogObject.SetActive(false);
		}
		else
		{
			fogObject.SetActive(true);
			SetFog();
		}
		if (itemType == TangramTrophy.User)
		{
			if (challenge.opponent.picture)
			{
				UserJourneyItem userJourneyItem = pivotItem as UserJourneyItem;
				if (userJourneyItem)
				{
					// The first UITexture among all children, inactive ones included, is sized to
					// 128 by 128 and receives the current picture, then each later download.
					UITexture pictureTexture = userJourneyItem.GetComponentsInChildren<UITexture>(true)[0];
					pictureTexture.width = 128;
					pictureTexture.height = 128;
					pictureTexture.mainTexture = challenge.opponent.picture;
					pictureSubscription = challenge.opponent.pictureDownloaded.Subscribe(delegate(Texture2D texture)
					{
						pictureTexture.mainTexture = texture;
					});
				}
			}
			else
			{
				D.Error("Throwing up...........");
			}
		}
		if (itemType == TangramTrophy.Mystery)
		{
			shadowSpot.SetActive(false);
		}
		// Resets the road to the state where the sign is shown and the OK button is hidden, as
		// Recycle does.
		NGUITools.SetActiveRecursively(titlesign, true);
		NGUITools.SetActiveRecursively(shadowSpot, itemType != TangramTrophy.Mystery);
		NGUITools.SetActiveRecursively(okButton, false);
		NGUITools.SetActiveRecursively(okButtonbg, false);
	}

	/// <summary>
	/// Replaces the materials on the fog renderer and on its child at "FogMaterialA/b" with
	/// instantiated copies, so this road's fog has its own materials. A missing renderer or
	/// material is only logged.
	/// </summary>
	public void SetFog()
	{
		ParticleRenderer fogRendererA = fogObject.GetComponent<ParticleRenderer>();
		if (fogRendererA)
		{
			if (fogRendererA.material)
			{
				fogObject.GetComponent<ParticleRenderer>().material = UnityEngine.Object.Instantiate(fogRendererA.material);
			}
			else
			{
				D.Error("Objects missing material.");
			}
		}
		else
		{
			D.Error("object missing fog a.");
		}
		ParticleRenderer fogRendererB = fogObject.transform.Find("FogMaterialA/b").GetComponent<ParticleRenderer>();
		if (fogRendererB)
		{
			if (fogRendererB.material)
			{
				fogObject.transform.Find("FogMaterialA/b").GetComponent<ParticleRenderer>().material = UnityEngine.Object.Instantiate(fogRendererB.material);
			}
			else
			{
				D.Error("Objects missing material.");
			}
		}
		else
		{
			D.Error("object missing fog b.");
		}
	}

	/// <summary>
	/// Enabling swaps the title sign and shadow for the OK button and its background; disabling
	/// swaps them back.
	/// </summary>
	public void EnableThatOkBtn(bool enable, Action<JourneyRoad> onClick)
	{
		this.onClick = onClick;
		NGUITools.SetActiveRecursively(titlesign, !enable);
		NGUITools.SetActiveRecursively(shadowSpot, !enable);
		NGUITools.SetActiveRecursively(okButton, enable);
		NGUITools.SetActiveRecursively(okButtonbg, enable);
	}

	/// <summary>
	/// Moves this road's item onto the pivot of toRoad. The callback reaches the caller through
	/// MoveTo, after the item's idle animation at the destination ends.
	/// </summary>
	public void MoveItem(JourneyRoad toRoad, Action callback)
	{
		if (toRoad == null)
		{
			D.Error("You need at least 1 target!");
			return;
		}
		Transform pivot = toRoad.pivot;
		Action action = delegate
		{
			pivotItem.MoveTo(pivot, delegate
			{
				if (callback != null)
				{
					callback();
				}
			});
		};
		action();
	}

	private void OnDestroy()
	{
	}

	/// <summary>
	/// Disposes the picture subscription, returns the item to the pool, resets the buttons and
	/// sign, then destroys the road's own object.
	/// </summary>
	public void Recycle()
	{
		if (pictureSubscription != null)
		{
			pictureSubscription.Dispose();
		}
		itemPool.Recycle(pivotItem);
		pivotItem = null;
		NGUITools.SetActiveRecursively(titlesign, true);
		NGUITools.SetActiveRecursively(shadowSpot, true);
		NGUITools.SetActiveRecursively(okButton, false);
		NGUITools.SetActiveRecursively(okButtonbg, false);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
