/*
 * Checks the journey screen, whose roads follow the ranks in RankManager and the medals on the
 * account. Show builds roads for the current medal count and scrolls to the current one. Depending
 * on the celebration mode, it shows the celebration or blocks input. Shared rank data is changed
 * inside try/finally and put back, since the scene stays between tests. Road items are followed
 * from a pool through SetItem, MoveItem and Recycle.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class JourneyTests
{
	[Fact]
	public void RoadsFollowTheRanksAndTheCurrentOneIsCelebrated()
	{
		var journey = Journey.BuildJourney();
		journey.Init();
		SmartSocialManager.Instance.GetAccountManager().medals = 420;
		// With 420 medals and OFF_WITH_OK, the gold belt is the prize, the celebration tint's red
		// is 0 and the blocker stays off.
		journey.Show(0, 0, null, JourneyContent.JourneyRoadAdapter.CelebrationMode.OFF_WITH_OK);
		var material = Program.Part<Renderer>(journey, "celebrationRenderer").material;
		Assert.Equal(("Gold belt", "4MEDALS", "Belt Gold"), (Program.Part<UILabel>(journey, "prizeLabel").text,
			Program.Part<UILabel>(journey, "valueLabel").text, material.GetTexture("_MainTex").name));
		Assert.Equal(0f, material.GetColor("_TintColor").r);
		Assert.False(Program.Part<Collider>(journey, "blocker").gameObject.activeSelf);
		// After forty frames, the road items at the scene root are listed by name, side and body
		// mesh; the gloves entry has no body mesh.
		Program.Frames(40);
		var items = new List<string>();
		foreach (var item in Object.FindObjectsOfType<BeltJourneyItem>())
			if (item.transform.parent == null)
				items.Add(item.name + (item.onLeft ? " left" : " right") + " " + item.GetComponent<BodyCharacterOverride>().bodyMesh);
		Assert.Contains("HYUN right Hyun Chest 2", items);
		Assert.Contains("Red gloves right ", items);

		int Fighters() => System.Array.FindAll(Object.FindObjectsOfType<BeltJourneyItem>(), item => item.gameObject.activeSelf && item.name == "HYUN").Length;
		int fighters = Fighters();
		bool called = false;
		SmartSocialManager.Instance.GetAccountManager().medals = 520;
		// Rank 4 is renamed only while Show runs, so the label proves the names are read during
		// that call.
		var coins = RankManager.Instance.Ranks[4];
		coins.name = "Coin pile";
		try {
			journey.Show(0, 0, () => called = true, JourneyContent.JourneyRoadAdapter.CelebrationMode.ON);
		} finally {
			coins.name = "Coins";
		}
		Assert.Equal("Coin pile", Program.Part<UILabel>(journey, "prizeLabel").text); // the roads of this Show, not the last one's
		var scroll = Program.Part<ScrollView>(journey, "roadTileScrollview");
		// With 520 medals the scroll view lands on row 3 at 1260.
		Assert.Equal((3, 1260f), (scroll.selectedRow, scroll.scrollPosition));
		// Mode ON clears the celebration texture and turns the blocker on.
		Assert.Null(Program.Part<Renderer>(journey, "celebrationRenderer").material.GetTexture("_MainTex"));
		Assert.True(Program.Part<Collider>(journey, "blocker").gameObject.activeSelf);
		Program.Frames(40);
		Assert.Equal(fighters, Fighters()); // the last Show's fighter went back to the pool
		Assert.True(Program.Part<UILabel>(journey, "celebrationTapToContinueLabel").gameObject.activeSelf);
		// The callback waits for the extra frame after the tap-to-continue label appears.
		Assert.False(called);
		PlayerLoop.RunFrame(0.03f, 0);
		Assert.True(called);
	}

	/// <summary>
	/// The expected scroll is written as row heights: the middle row measures 420 with two tiles
	/// and 300 with one.
	/// </summary>
	[Theory]
	[InlineData(1, 400f + 300f + 300f)]
	[InlineData(2, 400f + 420f + 300f)]
	public void RewardsBeyondTheRoadTilesTakeTheOtherTiles(int tileCount, float scrolled)
	{
		var journey = Journey.BuildJourney(tileCount);
		journey.Init();
		SmartSocialManager.Instance.GetAccountManager().medals = 520;
		journey.Show(0, 0, null, JourneyContent.JourneyRoadAdapter.CelebrationMode.OFF);
		Assert.Equal(scrolled, Program.Part<ScrollView>(journey, "roadTileScrollview").scrollPosition); // a row with no tile of its own measures as the start road
	}

	[Fact]
	public void FighterOnTheLeftFacesTheRoadOnceLoaded()
	{
		var chest = RankManager.Instance.Ranks[1].chest;
		// Rank 1's chest is switched to JIN for this Show only and set back to HYUN in the finally
		// block.
		chest.characterIDs[0] = RewardChestData.CharacterID.JIN;
		try {
			var journey = Journey.BuildJourney();
			journey.Init();
			journey.Show(0, 0, null, JourneyContent.JourneyRoadAdapter.CelebrationMode.OFF);
		} finally {
			chest.characterIDs[0] = RewardChestData.CharacterID.HYUN;
		}
		Program.Frames(1);
		var model = Assert.Single(Object.FindObjectsOfType<CharacterLoader.AllFightersObject>(), m => m.name == "JIN model");
		// A fighter loaded on the left is turned 180 degrees and mirrored on x to face the road.
		Assert.Equal((180f, -1f), (model.transform.localEulerAngles.y, model.transform.localScale.x));
	}

	[Fact]
	public void FancyShowsTheGlowAndParticlesAndTakesThemAway()
	{
		var journey = Journey.BuildJourney();
		journey.Init();
		// Fancy(true) starts the particles; Fancy(false) removes the particle system and hides the
		// glow holder.
		journey.Fancy(true);
		Assert.True(journey.GetComponentInChildren<ParticleSystem>().isPlaying);
		journey.Fancy(false);
		Assert.Null(journey.GetComponentInChildren<ParticleSystem>());
		Assert.False(journey.transform.Find("fancyGlowHolder").gameObject.activeSelf);
	}

	[Fact]
	public void RoadItemShowsTheOpponentAndMovesToTheNextRoad()
	{
		// The pool is looked up by the item pool's layer, and roads A and B stand 3 units apart.
		var pool = ClearPoolFactory.GetPoolManagerInstance<JourneyItem, ClearPool>(Journey.BuildItemPool().gameObject.layer);
		var from = Journey.BuildRoad("Road A", Vector3.zero);
		var to = Journey.BuildRoad("Road B", new Vector3(0f, 3f, 0f));
		from.Init(from.gameObject.AddComponent<ScrollView>(), pool);
		var challenge = new Challenge("c", new ChallengeStatus(), new OpponentInfo("Rival", new Texture2D(64, 64)));
		// A User item shows the opponent's picture, and a later download replaces it on the same
		// texture.
		from.SetItem(new JourneyContent.JourneyRoadObject(0, null, null) { itemType = TangramTrophy.User, challenge = challenge });
		Assert.IsType<UserJourneyItem>(from.pivotItem);
		var picture = from.pivotItem.GetComponentsInChildren<UITexture>(true)[0];
		Assert.Same(challenge.opponent.picture, picture.mainTexture);
		var downloaded = new Texture2D(128, 128);
		challenge.opponent.PictureDownloaded(downloaded);
		Assert.Same(downloaded, picture.mainTexture);
		// Turning the OK button on hides the title sign.
		from.EnableThatOkBtn(true, null);
		Assert.False(from.transform.Find("titlesign").gameObject.activeSelf);

		var toCamera = to.pivot.GetComponentInChildren<Camera>();
		// The item is aimed at road B's camera, which is turned 90 degrees about y.
		from.pivotItem.cameraA = toCamera;
		toCamera.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
		float start = Time.time, arrived = -1f;
		// The move must call back after 2 to 2.2 seconds.
		from.MoveItem(to, () => arrived = Time.time);
		Program.FramesUntil(() => arrived >= 0f);
		Assert.InRange(arrived - start, 2f, 2.2f);
		Assert.Equal(180f, picture.transform.localRotation.eulerAngles.y, 3); // the icon turns to the camera that looks at the item
		picture.transform.localPosition = new Vector3(0f, 1f, 0f); // centred on the camera, the item keeps its children's offsets
		var offset = picture.transform.position - from.pivotItem.transform.position;
		Assert.Equal(1f, offset.x * offset.x + offset.y * offset.y + offset.z * offset.z, 3);
		var noCamera = Journey.BuildRoad("Road C", new Vector3(0f, 6f, 0f));
		// Road C has no camera, and the move must still call back.
		Object.Destroy(noCamera.pivot.Find("Camera").gameObject);
		arrived = -1f;
		from.MoveItem(noCamera, () => arrived = Time.time);
		Assert.True(Program.FramesUntil(() => arrived >= 0f));
		bool pressed = false;
		// The press callback lands between ten and twenty frames later.
		from.pivotItem.PlayPressed(() => pressed = true);
		Program.Frames(10);
		Assert.False(pressed);
		Program.Frames(10);
		Assert.True(pressed);

		var item = from.pivotItem;
		// Recycling deactivates the item and returns it to the pool under User.
		from.Recycle();
		Assert.False(item.gameObject.activeSelf);
		Assert.Same(item, pool.Next("User"));
	}
}
