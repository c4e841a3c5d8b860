/*
 * Journey screen: a scrolling road of reward tiles over scrolling background tiles, with a
 * celebration overlay. Awake stores the camera in a static field, and Init uses its layer for the
 * item pool and the depth of items, then gives the two adapters to their scroll views. Show stores
 * the callback and calls GoToElementNumber, which rebuilds one JourneyRoad per rank that has a
 * chest, picks tile prefabs and pooled items, scrolls to the current row and, depending on the
 * celebration mode, toggles the blocker and calls LetUsCelebrate. LetUsCelebrate shows the reward
 * image and text; for rows with no item to pop that others can't take, it waits for a tap and then
 * runs the callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class JourneyContent : UIModule
{
		[SerializeField]
		private GameObject startRoadPrefab;
		[SerializeField]
		private List<GameObject> roadPrefabsType1;
		[SerializeField]
		private List<GameObject> roadPrefabsType2;
		[SerializeField]
		private List<GameObject> backgroundPrefabs;
		[SerializeField]
		private GameObject fancyGlowPrefab;
		[SerializeField]
		private JourneyItem[] mysteryboxes;
		[SerializeField]
		private JourneyItem[] belts;
		[SerializeField]
		private JourneyItem[] user;
		[SerializeField]
		private JourneyItem[] coinRewards;
		[SerializeField]
		private JourneyItem[] keyRewards;
		[SerializeField]
		private ScrollView roadTileScrollview;
		[SerializeField]
		private ScrollView backgroundTileScrollview;
		[SerializeField]
		private Camera clipCamera;
		[SerializeField]
		private Camera celebrationCamera;
		[SerializeField]
		private Collider blocker;
		[SerializeField]
		private Transform celebrationPlaceholder;
		[SerializeField]
		private Transform celebrationEndPlaceholder;
		[SerializeField]
		private GameObject background;
		[SerializeField]
		private TweenAlpha celebrationtextTweenAlpha;
		[SerializeField]
		private Renderer celebrationRenderer;
		[SerializeField]
		private TweenScale glowTween;
		[SerializeField]
		private UILabel celebrationTapToContinueLabel;
		[SerializeField]
		private UILabel valueLabel;
		[SerializeField]
		private UILabel prizeLabel;
		[SerializeField]
		private GameObject fancyGlowHolder;
		[SerializeField]
		private GameObject particlesPrefab;

		[SerializeField]
		private AudioClip _onShowSound;
		[SerializeField]
		private AudioClip _glovesFlyInSound;
		[SerializeField]
		private AudioClip _dismissSound;
		[SerializeField]
		private AudioClip _newTitleSound;
		[SerializeField]
		private AudioClip _bonusItemSound;

		private UIWidget widget;

		private JourneyRoadAdapter roadAdapter;
		private JourneyBackgroundAdapter backgroundAdapter;
		private AbstractPool<JourneyItem> journeyContentPool;

		private Action onCelebrationFinished;
		private Action onBlockerTap;
		private Action<bool> onBlockerPress;
		private ParticleSystem particles;

		[SerializeField]
		private Camera camera;

		// The camera of the journey's UI: the item pool and the depth of the items follow its layer
		private static Component calibrator;

		void Awake()
		{
				calibrator = camera;
		}

		/// <summary>
		/// The constructor stores only the two cameras; the other fields keep their defaults.
		/// </summary>
		public class JourneyRoadObject
		{
				public Camera cameraA;
				public Camera cameraB;
				public int medalRequirement;
				public JourneyItem itemToPop;
				public TangramTrophy itemType;
				public Challenge challenge;

				public JourneyRoadObject(int index, Camera cameraA, Camera cameraB, params JourneyItem[][] itemList)
				{
						this.cameraA = cameraA;
						this.cameraB = cameraB;
				}
		}

		public partial class JourneyRoadAdapter : ListAdapter
		{
				private const int Road_Start_Prefab = -1;
				private const int MAX_OFSET_BONUS = 40;

				/// <summary>
				/// These two are static so that the nested JourneyRoadContainer, which holds no
				/// reference to an adapter, can read them in Measure; building a new adapter
				/// replaces them.
				/// </summary>
				private static GameObject startRoadPrefab;
				private static List<GameObject> roadTilesPrefabs1;
				private List<GameObject> roadTilesPrefabs2;
				private int maxOffset;
				private AbstractPool<JourneyItem> journeyContentPool;
				private JourneyItem[] mysteryboxes;
				private JourneyItem[] belts;
				private JourneyItem[] user;
				private JourneyItem[] coinRewards;
				public Camera cameraA;
				public Camera cameraB;
				private int visibleItemIndex;
				private int userIndicatorIndex;
				private ScrollView scrollview;
				private CelebrationMode celebrationMode;
				private Action callback;
				private Collider blocker;
				private Action<JourneyRoad> celebrateAction;
				private List<RankData.RewardType> objects;
				private List<JourneyRoad> roadclass = new List<JourneyRoad>();
				private int numberofNotTakenItems;

				// The road's tile: the first list's at that index, as Measure sizes the rows
				private GameObject GetRoadPrefab(RankData.RewardType reward, int tileIndex)
				{
						return roadTilesPrefabs1[tileIndex];
				}

				// The coin rewards flow out on a row that gives coins; -1 takes them away
				private void ShowFlowObjects(int row)
				{
						// Any row outside 0 to Count-1, not only -1, hides all three coin items.
						bool coins = row >= 0 && row < objects.Count && objects[row].coins > 0;
						foreach (var coinReward in coinRewards) {
								coinReward.gameObject.SetActive(coins);
						}
				}

				private void SelectRow(int row)
				{
						scrollview.selectedRow = row;
				}

				public enum CelebrationMode
				{
						ON = 0,
						OFF = 1,
						OFF_WITH_OK = 2
				}

				public JourneyRoadAdapter(GameObject startRoadPrefab, Camera cameraA, Camera cameraB, Collider blocker, Action<JourneyRoad> celebrateAction, List<GameObject> roadTilesPrefabs1, List<GameObject> roadTilesPrefabs2, AbstractPool<JourneyItem> journeyContentPool, JourneyItem[] mysteryboxes, JourneyItem[] belts, JourneyItem[] user, ScrollView scrollview)
				{
						// Reads the first tile prefab, so roadTilesPrefabs1 must not be empty.
						this.maxOffset = roadTilesPrefabs1[0].transform.localPosition.x.RoundTo(2);
						JourneyRoadAdapter.startRoadPrefab = startRoadPrefab;
						this.cameraA = cameraA;
						this.cameraB = cameraB;
						JourneyRoadAdapter.roadTilesPrefabs1 = roadTilesPrefabs1;
						this.roadTilesPrefabs2 = roadTilesPrefabs2;
						this.blocker = blocker;
						this.celebrateAction = celebrateAction;
						this.journeyContentPool = journeyContentPool;
						this.mysteryboxes = mysteryboxes;
						this.belts = belts;
						this.user = user;
						// Three coin items are taken from the pool once, hidden, with depth set to
						// the camera layer times 1000 (layer 5 gives 5000).
						coinRewards = new JourneyItem[3];
						for (int i = 0; i < coinRewards.Length; ++i) {
								var item = journeyContentPool.GetPooledUISprite();
								item.GetComponent<UIWidget>().depth = calibrator.gameObject.layer * 1000;
								item.gameObject.name = "CoinReward";
								item.type = CoinJourneyItem.CoinJourneyItemType.x1;
								item.SetContent(item.type);
								item.gameObject.SetActive(false);
								coinRewards[i] = item;
						}

						// Rows come only from ranks that have a chest: 10 ranks of which 4 have
						// chests give 4 rows.
						this.objects = new List<RankData.RewardType>(RankManager.Instance.Ranks).FindAll(delegate(RankData.RewardType obj) {
								return obj.chest != null;
						});
						this.scrollview = scrollview;
				}

				#region LISTADAPTER
				public int GetNumberOfRows()
				{
						return objects.Count > 0 ? objects.Count : 0;
				}

				public double GetRowWidthByRow(int row)
				{
						return Screen.width;
				}

				public double GetRowHeightByRow(int row)
				{
						// Height is measured by building a temporary container, which creates the
						// tile prefab and destroys it again.
						var road = new JourneyRoadContainer();
						road.setRow(row);
						road.Measure();
						return road.dimensions.y;
				}

				public Container GetContainer(int row)
				{
						var road = new JourneyRoadContainer();
						road.setRow(row);
						return road;
				}

				public void RowIsVisible(int row, Container container)
				{
				}

				public void RowIsInvisible(int row, Container container)
				{
				}
				#endregion

				public void GoToElementNumber(int numberofNotTakenItems, int indicatorIndex, CelebrationMode celebrationMode)
				{
						this.celebrationMode = celebrationMode;
						this.numberofNotTakenItems = numberofNotTakenItems;
						userIndicatorIndex = indicatorIndex;
						// The starting row comes from RoadUtility; for ON and OFF_WITH_OK it must
						// be a valid index into the rebuilt road list.
						int selectedIndex = RoadUtility.GetNumberofPreviousItems();
						visibleItemIndex = selectedIndex;
						RandomObjectFromArray<int> randomizedMysteryboxIndex = RoadUtility.GetRandomizedIndex(mysteryboxes.Length);
						RandomObjectFromArray<int> randomizedBeltIndex = RoadUtility.GetRandomizedIndex(belts.Length);
						int roadNumber = 1;
						int backgroundIndex = -1;
						int maxPrefabIndex = roadTilesPrefabs1.Count - 1;
						// Items of the previous build go back to the pool before the list is
						// cleared, so repeated calls reuse them.
						foreach (var oldRoad in roadclass) {
								if (oldRoad.itemToPop) {
										journeyContentPool.Recycle(oldRoad.itemToPop);
								}
						}
						roadclass.Clear();
						for (var i = 0; i < objects.Count; ++i) {
								int tileIndex = i;
								// Rows beyond the last prefab get a random tile, drawn again while
								// it equals the tile of the most recent row with an item, unless
								// there is only one prefab. With 3 prefabs and that tile at 1, row
								// 4 draws from 0 to 2 until it gets 0 or 2.
								if (tileIndex > maxPrefabIndex) {
										int newIndex = UnityEngine.Random.Range(0, maxPrefabIndex + 1);
										while (maxPrefabIndex > 0 && backgroundIndex == newIndex) {
												newIndex = UnityEngine.Random.Range(0, maxPrefabIndex + 1);
										}
										tileIndex = newIndex;
								}
								var roadReward = objects[i];
								JourneyRoad road = new JourneyRoad(GetRoadPrefab(roadReward, tileIndex), roadNumber);
								roadNumber++;
								road.prize = roadReward.name;
								road.imageName = roadReward.imageName;
								road.value = roadReward.rankRequired.ToString();
								// This indicator is always set, so LetUsCelebrate always shifts
								// the value label.
								road.valueIndicator = "MEDALS";
								road.medalRequirement = RoadUtility.GetMedalsNeededForRank(roadReward.rankRequired);
								if (roadReward.charRewards.Count > 0) { //auto get fighter/accessory at road index
										road.itemToPop = InstantiateJourneyContent(roadReward.charRewards[0], roadReward.chest.characterIDs[0], mysteryboxes, randomizedMysteryboxIndex);
										backgroundIndex = tileIndex;
								} else if (roadReward.title != null) {
										// The inner Range gives 8 to 12 and the outer one gives 3
										// up to one less than that, 3 to 11 in all; an inner 10
										// gives 3 to 9.
										UserManager.BeltJourneyReward reward = new UserManager.BeltJourneyReward(roadReward.title.titleID, roadReward.title.imageName, roadReward.title.name, roadReward.title.titleColor, UnityEngine.Random.Range(3, UnityEngine.Random.Range(8, 13)));
										road.itemToPop = InstantiateJourneyContent(reward, roadReward.title.titleID, belts, randomizedBeltIndex);
										backgroundIndex = tileIndex;
								} else {
										road.itemToPop = null;
								}

								// A row that gives gloves, keys or coins cannot be taken by
								// others, which sends LetUsCelebrate down its wait-for-tap path
								// when the row has no item.
								if (objects[i].gloves > 0 || objects[i].keys > 0 || objects[i].coins > 0) {
										road.canOtherTake = false;
								} else {
										road.canOtherTake = true;
								}
								roadclass.Add(road);
						}
						// Hides the coin items first, then shows them again only if the current
						// row gives coins.
						ShowFlowObjects(-1);
						ShowFlowObjects(visibleItemIndex);
						scrollview.RowIsVisible(visibleItemIndex);
						SelectRow(visibleItemIndex);
						// ON and OFF_WITH_OK both celebrate and differ only in whether the blocker
						// is on; OFF only hides the blocker.
						switch (celebrationMode) {
								case CelebrationMode.ON:
									blocker.gameObject.SetActive(true);
									celebrateAction(roadclass[visibleItemIndex]);
									break;
								case CelebrationMode.OFF:
									blocker.gameObject.SetActive(false);
									break;
								case CelebrationMode.OFF_WITH_OK:
									blocker.gameObject.SetActive(false);
									celebrateAction(roadclass[visibleItemIndex]);
									break;
						}
				}

				private JourneyItem InstantiateJourneyContent(UserManager.IJourneyReward road, RewardChestData.CharacterID iFighter, JourneyItem[] collection, RandomObjectFromArray<int> randomIndex)
				{
						// The aligned index picks which pooled item is used, and its value decides
						// the side: below 2 puts the item on the left and mirrored.
						int roadIndex = RankUtility.AlignComboDescending(iFighter);
						var item = journeyContentPool.GetPooledJourneyItem(roadIndex);
						if (road is UserManager.AccessoryJourneyReward) {
							item.name = ((UserManager.AccessoryJourneyReward)road).accessory.name;
							item.GetComponent<UIWidget>().depth = calibrator.gameObject.layer * 1000;
							// Casts the item to BeltJourneyItem, so the pool must return that type
							// for these rewards. Glove, key and coin are tested in that order and
							// the first match wins.
							if (((UserManager.AccessoryJourneyReward)road).isGlove) {
								((BeltJourneyItem)item).AccessoryGlove();
							} else if (((UserManager.AccessoryJourneyReward)road).isKey) {
								((BeltJourneyItem)item).AccessoryKey();
							} else if (((UserManager.AccessoryJourneyReward)road).isCoin) {
								item.type = CoinJourneyItem.CoinJourneyItemType.x300;
								item.SetContent(item.type);
								// A coin item faces 180 degrees on the left side and 300 on the
								// right.
								item.transform.localEulerAngles = new Vector3(0f, roadIndex >= 2 ? 300f : 180f, 0f);
							}
							((BeltJourneyItem)item).OnTap((go) => {
								go.GetComponent<BeltJourneyItem>().Tapped();
							});
						} else if (road is UserManager.BeltJourneyReward) {
							item.GetComponent<UIWidget>().depth = calibrator.gameObject.layer * 1000;
							((BeltJourneyItem)item).OnTap((go) => {
								go.GetComponent<BeltJourneyItem>().Tapped();
							});
						} else if (road is UserManager.ISeasonOrFighter) {
							item.name = ((UserManager.ISeasonOrFighter)road).GetName();
							int characterId = ((UserManager.ISeasonOrFighter)road).GetCharacterID();
							bool serverLevel = ((UserManager.ISeasonOrFighter)road).GetShowServerLevel();
							int medal = ((UserManager.ISeasonOrFighter)road).GetMedal();
							((BeltJourneyItem)item).insigniaImage.spriteName = RankManager.Instance.GetInsigniaForFighter(characterId, medal, serverLevel).id;
							item.GetComponent<UIWidget>().depth = calibrator.gameObject.layer * 1000;
							// This is a patch to fix evolved Hyun body shape.
							var overrideClass = item.GetComponent<BodyCharacterOverride>();
							// medal is used as an index into HyunRewardChestImages.
							overrideClass.rewardChestImage = FighterData.HyunRewardChestImages[medal];
							if (road is UserManager.IFighter) {


									CharacterLoader characterLoader = new CharacterLoader();
									bool mirrrored = roadIndex < 2;
									item.name = ((UserManager.IFighter)road).NameKey;
									// The load is given a callback. When it gets an object, the
									// item's old content is cleared and the hidden object is
									// added, turned 180 degrees if the item is on the left; the
									// Hyun fighter also gets its body mesh overridden.
									characterLoader.Load(CharacterLoader.LoadMode.JOURNEY, new CharacterLoader.BasicLoadOptions() {
										mirrored = mirrrored,
										params_mask = ((BeltJourneyItem)item).stancePlaceholders,
										fighterId = iFighter,
										rewardchestid = medal,
										outFitId = 0,
										serverRank = serverLevel,
										shopCharacters = false,
										callback = (allFightersObject) => {
											if (allFightersObject != null) {
												item.DestroyContents();
												allFightersObject.Hide();
												overrideClass.name = iFighter.ToString();
												item.AddContent(allFightersObject);
												allFightersObject.transform.localEulerAngles = new Vector3(0f, item.onLeft ? 180 : 0, 0f);
												if (iFighter == RewardChestData.CharacterID.HYUN) {
													overrideClass.enabled = true;
													overrideClass.OverrideBodyMesh();
												}
											}
										}
									});
							}
						} else {
							// Any other reward type only raises the debug assert; the item is
							// still placed and activated below.
							DebugUtility.DebugAssert(false);
						}
						item.onLeft = roadIndex < 2;
						item.gameObject.SetActive(true);
						return item;
				}

				public partial class JourneyRoadContainer : Container
				{
						public override void Measure(bool includeInactive = false)
						{
								// A row from 0 to the prefab count minus 1 uses that tile; any
								// other row, -1 included, uses the start prefab. With 4 tiles, row
								// 2 uses tile 2 and row 5 uses the start prefab.
								var road = NGUITools.AddChild(gameObject, row > Road_Start_Prefab && row < roadTilesPrefabs1.Count ? roadTilesPrefabs1[row] : startRoadPrefab);
								dimensions = road.GetComponent<UIPanel>().GetViewSize();
								NGUITools.Destroy(road);
						}
				}
		}

		public partial class JourneyBackgroundAdapter : ListAdapter
		{
				/// <summary>
				/// Static so that JourneyBackgroundContainer can read it; building a new adapter
				/// replaces it.
				/// </summary>
				private static List<GameObject> backgroundTiles;

				// The scroll views that show these rows show them anew
				private void NotifyDataSetChangedForListAdapter()
				{
						// Searches every loaded ScrollView on each call and assigns this adapter
						// again to the ones already using it.
						foreach (var view in UnityEngine.Object.FindObjectsOfType<ScrollView>()) {
								if (view.adapter == this) {
										view.adapter = this;
								}
						}
				}

				public JourneyBackgroundAdapter(List<GameObject> backgroundTiles)
				{
						JourneyBackgroundAdapter.backgroundTiles = backgroundTiles;
				}

				public void NotifyDataSetChanged()
				{
						NotifyDataSetChangedForListAdapter();
				}

				#region LISTADAPTER
				public int GetNumberOfRows()
				{
						int count = backgroundTiles.Count;
						return count;
				}

				public double GetRowWidthByRow(int row)
				{
						return Screen.width;
				}

				public double GetRowHeightByRow(int row)
				{
						var background = new JourneyBackgroundContainer();
						background.setRow(row);
						background.Measure();
						return background.dimensions.y;
				}

				public Container GetContainer(int row)
				{
						var background = new JourneyBackgroundContainer();
						background.setRow(row);
						return background;
				}

				public void RowIsVisible(int row, Container container)
				{
				}

				public void RowIsInvisible(int row, Container container)
				{
				}
				#endregion

				public partial class JourneyBackgroundContainer : Container
				{
						public override void Measure(bool includeInactive = false)
						{
								var background = NGUITools.AddChild(gameObject, backgroundTiles[row]);
								// Unlike road rows, which use the UIPanel's view size, background
								// rows are measured by the UIWidget's local size.
								dimensions = background.GetComponent<UIWidget>().localSize;
								NGUITools.Destroy(background);
						}
				}
		}

		#region UIMODULE
		public void Fancy(bool active)
		{
				switch (active) {
				case true:
						fancyGlowHolder.SetActive(true);
						// Each true call adds a new particle child, and false stops, clears and
						// destroys only the one referenced last.
						particles = NGUITools.AddChild(gameObject, particlesPrefab).GetComponentInChildren<ParticleSystem>();
						particles.Play();
						break;
				case false:
						fancyGlowHolder.SetActive(false);
						if (particles) {
								particles.Stop();
								particles.Clear();
								Destroy(particles.gameObject);
						}
						break;
				}
		}
	
		public override void Init()
		{
				base.Init();
				widget = GetComponent<UIWidget>();
				// The pool is keyed by the camera's layer, which Awake set through calibrator.
				journeyContentPool = ClearPoolFactory.GetPoolManagerInstance<JourneyItem, ClearPool>(calibrator.gameObject.layer);
				roadAdapter = new JourneyRoadAdapter(startRoadPrefab, camera, clipCamera, blocker, LetUsCelebrate, roadPrefabsType1, roadPrefabsType2, journeyContentPool, mysteryboxes, belts, user, roadTileScrollview);
				backgroundAdapter = new JourneyBackgroundAdapter(backgroundPrefabs);
				roadTileScrollview.adapter = roadAdapter;
				backgroundTileScrollview.adapter = backgroundAdapter;
		}

		void LateUpdate()
		{
				// Moves the background's z into y, negated, and zeroes x and z: a z of 120 gives
				// (0, -120, 0).
				background.transform.localPosition = new Vector3(0f, -background.transform.localPosition.z, 0f);
		}

		void LetUsCelebrate(JourneyRoad road)
		{
				Logg.LogWarning("" + road.imageName);
				celebrationTapToContinueLabel.gameObject.SetActive(false);
				glowTween.enabled = false;
				celebrationRenderer.transform.localScale = Vector3.one;
				// do the job here, attach sprite to camera
				Vector3 worldPosition = clipCamera.ScreenToWorldPoint(celebrationPlaceholder.position);
				Vector3 cameraPosition = celebrationCamera.transform.position;
				celebrationRenderer.transform.position = new Vector3(cameraPosition.x, cameraPosition.y, worldPosition.z);
				// The old material is destroyed before a new one is made, so each celebration
				// leaves one material.
				Destroy(celebrationRenderer.material);
				celebrationRenderer.material = new Material(Shader.Find("UI/Unlit/Transparent Colored"));
				var texture2D = ResourceUtils.LoadImage(road.imageName);
				if (texture2D) {
						celebrationRenderer.material.SetTexture("_MainTex", texture2D);
						// "Belt Gold" gets a black tint and everything else white; images whose
						// names contain "Glove" are also drawn at double scale.
						celebrationRenderer.material.SetColor("_TintColor", road.imageName == "Belt Gold" ? StaticManager.GetColorFromString("#000000") : Color.white);
						if (road.imageName.Contains("Glove")) {
								celebrationRenderer.transform.localScale = Vector3.one * 2;
						}
				} else {
						Logg.LogError("Image not available" + (string.IsNullOrEmpty(road.imageName) ? road.prize : road.imageName));
						celebrationRenderer.material.SetTexture("_MainTex", null);
						celebrationRenderer.material.SetColor("_TintColor", road.imageName == "Belt Gold" ? StaticManager.GetColorFromString("#000000") : Color.white);
				}
				celebrationtextTweenAlpha.ResetToBeginning();
				valueLabel.text = road.value;
				valueLabel.transform.localPosition = new Vector3(0, valueLabel.transform.localPosition.y, valueLabel.transform.localPosition.z);
				prizeLabel.text = road.prize;
				Vector3 previousPosition = valueLabel.transform.localPosition;
				// The value is shown with its indicator appended; the label is then moved left by
				// half the width of its second child label plus 10, so an 80-wide indicator moves
				// it 50 to the left. At least two UILabels must exist under valueLabel.
				valueLabel.text = road.value + road.valueIndicator;
				if (!string.IsNullOrEmpty(road.valueIndicator)) {
						UILabel indicator = valueLabel.GetComponentsInChildren<UILabel>(true)[1];
						valueLabel.transform.localPosition = previousPosition - new Vector3(indicator.localSize.x / 2 + 10, 0f, 0f);
				}
				// A row with an item or takeable by others only fades the text in; any other row
				// also waits for a dismiss tap.
				if (road.itemToPop || road.canOtherTake) {
						celebrationtextTweenAlpha.PlayForward();
				} else {
						celebrationtextTweenAlpha.onFinished.Add(new EventDelegate(() => {
								// The handler removes itself before reversing, so the reverse play
								// doesn't run it again.
								celebrationtextTweenAlpha.onFinished.Clear();
								celebrationtextTweenAlpha.PlayReverse();
								if (onCelebrationFinished != null) {
										celebrationTapToContinueLabel.gameObject.SetActive(true);
										Action close = onCelebrationFinished;
										if (_dismissSound) {
												AudioSource.PlayClipAtPoint(_dismissSound, Vector3.zero);
										}
										glowTween.enabled = true;
										// Until the tap, onCelebrationFinished only turns the glow
										// off; the original callback is kept in close for
										// WaitForDismissTap.
										onCelebrationFinished = () => {
												glowTween.enabled = false;
										};
										CoroutineManager.Instance.StartCoroutine(WaitForDismissTap(close));
								}
						}));
						celebrationtextTweenAlpha.PlayForward();
				}
		}

		IEnumerator WaitForDismissTap(Action close)
		{
				while (true) {
						// Checks every frame while the left mouse button is held, and accepts it
						// only while the blocker's z rotation is within 45 degrees of 0 (below 45
						// or above 315).
						if (Input.GetMouseButton(0)) {
								if (blocker.transform.localEulerAngles.z < 45 || blocker.transform.localEulerAngles.z > 315) {
										// Cleared before close runs, so a later Show starts with
										// no leftover callback.
										onCelebrationFinished = null;
										close();
										break;
								}
						}
						yield return null;
				}
		}

		// The journey opens to show the mission that was completed and the one that took its place
		public void ShowMissionResult(OldNewMissionPairData missions, Action done)
		{
				Open(done);
		}

		public void HideCamera()
		{
				celebrationCamera.gameObject.SetActive(false);
		}

		public void Show(int numberofUntakenitems, int indicatorIndex, Action callback, JourneyRoadAdapter.CelebrationMode celebrate = JourneyRoadAdapter.CelebrationMode.OFF_WITH_OK)
		{
				// Stored before GoToElementNumber, because ON and OFF_WITH_OK call LetUsCelebrate
				// right away and it reads this callback.
				this.onCelebrationFinished = callback;
				roadAdapter.GoToElementNumber(numberofUntakenitems, indicatorIndex, celebrate);
		}

		void BlockerTapped(GameObject go)
		{
				// Forwards the tap as a press with pressed true.
				BlockerPressedAction(go, true);
		}

		void BlockerPressedAction(GameObject go, bool pressed)
		{
		}
		#endregion
}
