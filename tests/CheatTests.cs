/*
 * Runs chat commands against a freshly built world and checks what each one changes. xUnit makes a
 * new instance for each test, so the constructor resets the settings the tests change and builds
 * the world anew every time. Type passes a line to the chat input, lets one frame run and returns
 * the text Output collects, so a test can check that text as well as the newest chat line. Join
 * adds a second player over the Steam networking calls. InFront places a collider ahead of the
 * player for the commands that act on what the player looks at.
 */
using System.Collections.Generic;
using System.Linq;
using FMODUnity;
using Steamworks;
using UnityEngine;
using Xunit;

// Commands typed into the chat of the example's world, where this machine is the host and player 1.
public class CheatTests : EngineTest
{
	/// <summary>
	/// The local player, taken once the world exists; tests move it, aim its camera and read its
	/// inventory.
	/// </summary>
	readonly Network_Player player;

	public CheatTests()
	{
		// Later tests change these statics (time scale, forced-off reflections, reflection mode
		// and resolution), so they are set back before the world is built.
		Cheat.TargetTimeScale = 1f;
		Cheat.ForceReflectionsOff = false;
		SkyManager.ReflectionMode = GraphicSettings.ReflectionMode.Realtime;
		SkyManager.DesiredReflectionResolution = 128;
		Program.CreateWorld();
		player = ComponentManager<Network_Player>.Value;
	}

	static List<string> Chat => ComponentManager<ChatTextFieldController>.Value.messages;

	static string Type(string line)
	{
		return Output(() =>
		{
			ChatManager.SendChatInput(line);
			Frames(1);
		});
	}

	static int Count(string item) => ComponentManager<Network_Player>.Value.Inventory.GetItemCount(item);

	static Network_Player Join(ulong steamID, string name)
	{
		// One frame runs between joining and the lookup; the name lets commands such as /tp bob
		// and /camera target bob find this player.
		SteamNetworking.Join(new CSteamID(steamID));
		Frames(1);
		Network_Player joined = ComponentManager<Raft_Network>.Value.GetPlayerFromID(new CSteamID(steamID));
		joined.characterSettings.Name = name;
		return joined;
	}

	/// <summary>
	/// Only the pitch is set, with yaw and roll at 0; a positive pitch tilts the view down, so 90
	/// looks straight down.
	/// </summary>
	void Aim(float pitch) => player.CameraTransform.localEulerAngles = new Vector3(pitch, 0f, 0f);

	// An object in front of the player's eyes, on the named layer.
	static T InFront<T>(string layer, System.Action<T> setup = null) where T : Component
	{
		return Make<T>(typeof(T).Name, t =>
		{
			// Physics casts only test a collider whose layer bit is in their mask, so the layer
			// decides which commands can see the object.
			t.gameObject.layer = LayerMask.NameToLayer(layer);
			t.transform.position = new Vector3(0f, 1.6f, 2f);
			t.gameObject.AddComponent<Collider>();
			// The custom setup runs last, so it can move the object, add children or set fields.
			setup?.Invoke(t);
		});
	}

	[Fact]
	public void ChatRunsCommandsShowsLinesAndHandlesOtherPlayersCommands()
	{
		Join(2, "Bob");
		Type("hello");
		Assert.Equal("hello", Chat.Last());
		Assert.Equal("hello", ((Message_ChatMessage)SteamNetworking.sent.Last().message).message);
		Type("/give plank 2");
		Assert.Equal(2, Count("Plank"));
		Assert.DoesNotContain("/give plank 2", Chat);
		Assert.Equal("/give plank 2", ((Message_ChatMessage)SteamNetworking.sent.Last().message).message);
		// The sent count taken here is compared after !cheat and after a local debug line, and
		// neither may send anything.
		int sent = SteamNetworking.sent.Count;
		Type("!cheat");
		Assert.Equal(sent, SteamNetworking.sent.Count);

		ChatTextFieldController chat = ComponentManager<ChatTextFieldController>.Value;
		// Delivered as if sent by player 2, so the chat controller handles them as another
		// player's lines during the next frame.
		SteamNetworking.Deliver(new CSteamID(2), new Message_ChatMessage(Messages.ChatMessage, null, chat.ObjectIndex, 2, "/give plank 5"));
		SteamNetworking.Deliver(new CSteamID(2), new Message_ChatMessage(Messages.ChatMessage, null, chat.ObjectIndex, 2, "/spawn shark"));
		Frames(1);
		Assert.Equal(new[] { "/give plank 5", "/spawn shark" }, Chat.TakeLast(2));
		Assert.Equal(2, Count("Plank"));
		Assert.Single(Object.FindObjectsOfType<AI_NetworkBehaviour>());
		ChatManager.LocalDebugChatMessage("only here");
		Assert.Equal(sent, SteamNetworking.sent.Count);
	}

	[Fact]
	public void TheStartLogsALineThatThrowsAndRunsTheNext()
	{
		// Main reads its commands from console input a line at a time; the first line is expected
		// to throw, and the output must still end with the second line's result.
		System.Console.SetIn(new System.IO.StringReader("/set frequency 9 1234\n/give plank 2\n"));
		string output = Output(Program.Main);
		Assert.Contains("Exception: ", output);
		Assert.EndsWith("inventory: Plank x2" + System.Environment.NewLine, output);
	}

	[Fact]
	public void PermissionStaysWithDevelopersAndNobodyHereIsOne()
	{
		Assert.False(Cheat.UseCheats);
		Assert.False(Cheat.AllowCheatsForUser(player.steamID));
		Assert.False(Cheat.IsUserDev(player.steamID));
		Assert.False(Cheat.IsLocalPlayerDev());
		Type("!cheat");
		Assert.DoesNotContain("LocalPlayer is considered a DEV.", Chat);
	}

	[Fact]
	public void GiveKitsDurabilityAndTimeScale()
	{
		// Names match regardless of case and in part, since 'detector' is expected to give
		// MetalDetector; an unknown name adds nothing.
		Type("/give MACHETE");
		Type("/give detector 2");
		Type("/give nothing");
		Assert.Equal((1, 2), (Count("Machete"), Count("MetalDetector")));
		string[] kits = { "treasure", "painting_priverix", "painting_tangaroa", "paintbrush", "resources", "seedflower", "flower", "seed", "armor", "tiki", "radio", "cassette", "hat", "head", "utopia", "temperance", "recipebowl", "recipepaper", "foodraw", "foodcooked", "buff", "battery", "playtest", "fishing", "trophyfish", "blueprint" };
		// Each kit must resolve every item it lists, which the absence of the 'No item is named'
		// text in the output shows.
		foreach (string kit in kits)
		{
			Assert.DoesNotContain("No item is named", Type("/kit " + kit));
		}
		Assert.Equal(1, Count("Placeable_Painting_Orla"));
		Assert.Equal(1000, Count("Seed_Flower_Red"));
		Assert.Equal(1, Count("Placeable_Recipe_2"));
		Assert.Equal(5, Count("Item_578"));
		Assert.Equal(1, Count("Blueprint_Item"));
		Assert.Equal(4, player.Inventory.equipmentSlots.Count);

		Type("/set durability 40");
		Assert.Equal(40, player.Inventory.GetSelectedHotbarSlot().itemInstance.Uses);
		Type("/set timescale 2");
		Frames(1);
		Assert.Equal(2f, Time.timeScale);
		Rigidbody dropped = new GameObject("dropped").AddComponent<Rigidbody>();
		Frames(1);
		// -9.81 × 0.2 = -1.962: Rigidbody.Simulate adds -9.81 per scaled second, so the frame must
		// cover 0.2 scaled seconds at time scale 2.
		Assert.Equal(-9.81f * 0.2f, dropped.velocity.y, 3);
		Type("/reset timescale");
		Assert.Equal("Target timescale = 1", Chat.Last());
		Frames(1);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void BlocksBuildWeighHonkBakeHealAndBreak()
	{
		Type("/build 1");
		Type("/build 2");
		Assert.Equal(25, BlockCreator.GetPlacedBlocks().Count);
		Type("/weight");
		Assert.Equal("Raft weight = 25", Chat.Last());
		Type("/simulate motorweight");
		Assert.Equal("MotorStenght : 0 Raft Weight : 25Raft Anchors :0", Chat.Last());

		// Looking straight down makes the block at the raft's local origin the one /set
		// blockhealth changes, and 0.5 is expected to leave it at 50.
		Aim(90f);
		Type("/set blockhealth 0.5");
		Block under = BlockCreator.GetPlacedBlocks().Single(b => b.transform.localPosition == Vector3.zero);
		Assert.Equal(50, under.Health);

		GameObject horn = new GameObject("horn", typeof(InteractableButton_Networked_Placeable), typeof(Placeable_Interactable_HonkHorn));
		// Set writes the horn's sound event by field name; /honk must then play exactly that event
		// once.
		Set(horn.GetComponent<Placeable_Interactable_HonkHorn>(), "eventRef_honk", "event:/honk");
		horn.transform.SetParent(BlockCreator.GetPlacedBlocks()[3].transform);
		Type("/honk");
		Assert.Equal("event:/honk", Assert.Single(RuntimeManager.played).path);

		BlockCollisionConsolidator consolidator = ComponentManager<Raft>.Value.blockCollisionConsolidator;
		Type("/bakeblocks false");
		Assert.False(consolidator.enabled);
		Assert.Equal("Using meshcollider = false", Chat.Last());
		Type("/bakeblocks true");
		Assert.True(consolidator.enabled);

		// Destroying with 2 removes 5 of the 25 blocks, and /build 2 brings the count back to 25,
		// not 30, so building adds only the missing blocks.
		Type("/DestroyBlock 2");
		Assert.Equal(20, BlockCreator.GetPlacedBlocks().Count);
		Type("/build 2");
		Assert.Equal(25, BlockCreator.GetPlacedBlocks().Count);
	}

	[Fact]
	public void CookPickupAndInteractAtTheCursor()
	{
		// Three slot children go under the table, and slot 0 is given a plank before the command
		// runs.
		CookingTable table = InFront<CookingTable>("Block", t =>
		{
			for (int i = 0; i < 3; i++)
			{
				new GameObject("slot", typeof(CookingTable_Slot)).transform.SetParent(t.transform);
			}
		});
		CookingTable_Slot[] slots = table.GetComponentsInChildren<CookingTable_Slot>(true);
		slots[0].OnInsertItem(null, slots[0], new ItemInstance(ItemManager.GetItemByName("Plank"), 1, 1));
		Type("/cook item_11");
		Assert.Equal(new[] { "Item_15", "Item_15", "Item_129" }, slots.Select(s => s.CurrentItem.UniqueName));
		// Removed before more objects are placed at the same spot in front of the player.
		Object.Destroy(table.gameObject);

		PickupItem near = InFront<PickupItem>("Item", p => p.item = ItemManager.GetItemByName("Rope"));
		// near is expected to be taken even though canBePickedUp is false, while far, moved to z =
		// 9, is left in place.
		near.canBePickedUp = false;
		PickupItem far = InFront<PickupItem>("Item", p => p.item = ItemManager.GetItemByName("Rope"));
		far.transform.position = new Vector3(0f, 0f, 9f);
		Type("/simulate pickup 3");
		Assert.Equal(1, Count("Rope"));
		Assert.False(near.gameObject.activeSelf);
		Assert.True(far.gameObject.activeSelf);

		QuestInteractable quest = InFront<QuestInteractable>("Default", q =>
		{
			q.gameObject.AddComponent<RaycastInteractable>();
			// With one nail required, plain interaction is expected to leave the state at 0, and
			// only force advances it to 1.
			q.interactRequirement.Add(new QuestEventBase.InteractRequirementItem { inventoryItem = ItemManager.GetItemByName("Nail"), amount = 1 });
		});
		Type("/simulate interact");
		Assert.Equal(0, quest.CurrentObjectStateIndex);
		Assert.Equal("Interacted with: QuestInteractable", Chat.Last());
		Type("/simulate interact force");
		Assert.Equal(1, quest.CurrentObjectStateIndex);
		Assert.Equal("Forced interaction with: QuestInteractable", Chat.Last());
	}

	[Fact]
	public void LandmarksAndTreasure()
	{
		Type("/show landmark");
		Assert.Equal("Can't find any landmark", Chat.Last());
		// Both placed gives 30 units and clearing floating gives 50, so the 30 belongs to the
		// floating landmark.
		Type("/landmark radio");
		Type("/landmark floating");
		Type("/show landmark");
		Assert.EndsWith("30.0 units away from you.", Chat.Last());
		Type("/landmark clear floating");
		Type("/show landmark");
		Assert.EndsWith("50.0 units away from you.", Chat.Last());
		Type("/landmark clear all");
		Assert.Empty(ComponentManager<ChunkManager>.Value.chunkPoints);
		Type("/show landmark");
		Assert.Equal("Can't find any landmark", Chat.Last());

		new GameObject("treasure", typeof(TreasurePoint)).transform.position = new Vector3(4f, 0f, 0f);
		new GameObject("treasure", typeof(TreasurePoint)).transform.position = new Vector3(-9f, 0f, 0f);
		Type("/show treasure");
		Assert.Equal("There are currently 2 treasurePoints", Chat.Last());
		// The point at x = 4 is taken over the one at x = -9, and the player lands 3 units above
		// it.
		Type("/tp treasure");
		Assert.Equal(new Vector3(4f, 3f, 0f), player.transform.position);
		Assert.Equal("Teleporting to closest treasure", Chat.Last());
	}

	[Fact]
	public void SpawnTendAndNukeCreatures()
	{
		Type("/spawn llama 2");
		Type("/spawn shark");
		AI_NetworkBehaviour_Domestic[] llamas = Object.FindObjectsOfType<AI_NetworkBehaviour_Domestic>();
		Assert.Equal(2, llamas.Length);
		Assert.All(llamas, llama => Assert.True(llama.IsTamed));
		Assert.Equal(new Vector3(0f, 0f, 1f), llamas[0].transform.position);
		Assert.Single(Object.FindObjectsOfType<AI_NetworkBehaviour>(), ai => ai.behaviourType == AI_NetworkBehaviourType.Shark);

		Type("/animals feed");
		Assert.All(llamas, llama => Assert.True(llama.HungerTimer == 100f && llama.IsMoving));
		Type("/animals starve");
		Assert.All(llamas, llama => Assert.Equal(0f, llama.HungerTimer));
		Join(2, "Bob");
		// With the eyes 1.6 up as InFront assumes, tan 58° ≈ 1.6 aims the view about 1 unit ahead
		// on the ground, matching the first llama at (0, 0, 1).
		Aim(58f);
		Type("/animals changematerial 2");
		Assert.Equal(2u, llamas[0].GetComponent<RareMaterial>().materialIndex);
		Assert.Equal(2u, SteamNetworking.sent.Select(s => s.message).OfType<Message_RareMaterial>().Single().materialIndex);

		Type("/nuke");
		Assert.Empty(Object.FindObjectsOfType<Network_Entity>());
		// Making player 2 the host leaves this machine a client, and /spawn is then expected to
		// create nothing.
		ComponentManager<Raft_Network>.Value.HostID = new CSteamID(2);
		Type("/spawn goat");
		Assert.Empty(Object.FindObjectsOfType<AI_NetworkBehaviour>());
	}

	[Fact]
	public void TeleportMarkRecallAndCamera()
	{
		player.transform.SetParent(null);
		player.transform.position = new Vector3(10f, 0f, 10f);
		Type("/tp raft");
		Assert.Equal(new Vector3(1.5f, 0f, 1.5f), player.transform.position);
		Assert.Same(GameManager.Singleton.lockedPivot, player.transform.parent);
		Transform island = new GameObject("island", typeof(ObjectOfInterest)).transform;
		island.position = new Vector3(100f, 0f, 0f);
		island.gameObject.SetActive(false);
		// 'isl' is part of the name; an inactive island is refused with a message, and an active
		// one takes the player to it and off the pivot.
		Type("/tp isl");
		Assert.Equal("Location Island is not active in hierarchy", Chat.Last());
		island.gameObject.SetActive(true);
		Type("/tp isl");
		Assert.Equal(island.position, player.transform.position);
		Assert.Null(player.transform.parent);
		Network_Player bob = Join(2, "Bob");
		bob.transform.position = new Vector3(5f, 0f, 5f);
		Type("/tp bob");
		Assert.Equal(bob.transform.position, player.transform.position);
		player.transform.position = new Vector3(7f, 0f, 0f);
		// With the host option, Bob is moved to this player instead, and his controller is
		// expected to switch to Ground.
		Type("/tp bob host");
		Assert.Equal(new Vector3(7f, 0f, 0f), bob.transform.position);
		Assert.Equal(ControllerType.Ground, bob.PersonController.controllerType);

		Type("/mark");
		Assert.Equal("'Marking' Position : (7.00, 0.00, 0.00)", Chat.Last());
		player.transform.position = Vector3.zero;
		Type("/recall");
		Assert.Equal(new Vector3(7f, 0f, 0f), player.transform.position);

		Type("/camera acceleration 5");
		Type("/camera deacceleration 2");
		Type("/camera maxspeed 9");
		Type("/camera mouselerp 0.5");
		Type("/camera targetoffset 3");
		FlightCamera camera = player.flightCamera;
		// Each /camera setting must land in the matching flight camera field, with mouselerp going
		// to its mouse-look script.
		Assert.Equal((5f, 2f, 9f, 0.5f, 3f), (camera.accelerationSpeed, camera.deAccelerationSpeed, camera.maxVelocity, camera.mouseLookScript.lerpSpeed, camera.cameraOffset));
		Type("/camera target bob");
		Assert.Same(bob.transform, camera.cameraLockTarget);
		Type("/camera target null");
		Assert.Null(camera.cameraLockTarget);
	}

	[Fact]
	public void RaftRecieverFrequenciesAndWorldShift()
	{
		Type("/raft target 10");
		Assert.Equal("Unsable To: Move Raft no Rec target! ", Chat.Last());
		Type("/landmark small");
		Type("/landmark floating");
		Type("/set frequency 1");
		// With a receiver target set up through the two landmarks and frequency 1, the same
		// command now moves the raft.
		Type("/raft target 10");
		Transform raft = ComponentManager<Raft>.Value.transform;
		Assert.Equal(new Vector3(0f, 0f, 20f), raft.position);
		player.transform.position = new Vector3(3f, 0f, 3f);
		Type("/raft unstuck");
		Assert.Equal(new Vector3(3f, 0f, 3f), raft.position);
		Type("/set frequency 0 5678");
		Assert.Equal(new[] { 5, 6, 7, 8 }, RecieverFrequency.AllFrequencies[0].numbers);
		RecieverFrequency.AllFrequencies[0].numbers = new[] { 1, 2, 3, 4 };
		bool forced = Cheat.ForceRecieverToggle;
		Type("/reciever force");
		Assert.NotEqual(forced, Cheat.ForceRecieverToggle);

		Transform world = ComponentManager<Raft>.Value.transform.parent;
		world.position = new Vector3(20f, 0f, 30f);
		// Moving the raft's parent takes the raft off the origin; /shift is expected to bring it
		// back to the origin.
		Type("/shift");
		Assert.Equal(Vector3.zero, ComponentManager<Raft>.Value.transform.position);
		Assert.Equal(new Vector3(-20f, 0f, 0f), WorldManager.AllLandmarks.Last().transform.position);
	}

	[Fact]
	public void WeatherWorldEventsAndPrints()
	{
		Type("/weather STORM");
		Assert.Equal("Storm", Object.FindObjectOfType<WeatherManager>().currentWeather.name);
		Type("/worldevent debris");
		Assert.Equal("Starting event via cheat: Debris Forcing: True", Chat.Last());
		Type("/worldevent debris");
		Assert.StartsWith("event via cheat is already active!", Chat.Last());
		// This reply is checked in the text Type returns, not in the chat box.
		Assert.Contains("Wildlife is restricted", Type("/worldevent wildlife"));
		Type("/print worldevent");
		Assert.Equal("Active Events Are: Debris / Wildlife / ", Chat.Last());
		Type("/worldeventstop debris");
		Assert.False(WorldEventManager.GetWorldEventFromType(SO_WorldEvent.WorldEventType.Debris).isActive);
		Type("/print gametime");
		Assert.StartsWith("GameTime = ", Chat.Last());
	}

	[Fact]
	public void CharactersNotesQuestItemsQuestsResetsAndPlayerToggles()
	{
		Type("/unlock character 1");
		Assert.Equal("Unlocked character: Character 2", Chat.Last());
		Type("/reset characters 1");
		Assert.Equal("Reseting character: Character 2", Chat.Last());
		Type("/unlock character");
		Type("/reset characters all");
		Assert.Equal("Resetting all character unlocks", Chat.Last());
		Assert.True(CharacterManager.UnlockCharacterByIndex(0));

		Type("/notebook 1");
		Assert.Equal("Unlocked note: 1", Chat.Last());
		Type("/notebook all");
		// The notes are sorted first, so the order they were unlocked in doesn't matter.
		Assert.Equal(new[] { 1, 2 }, ComponentManager<NoteBook>.Value.unlockedNotes.OrderBy(n => n));
		Type("/questitem gear 3");
		Assert.True(QuestItemManager.HasQuestItem(QuestItemType.Gear, 3));
		Assert.Contains("Gear: 3", Type("/questitem check"));
		Type("/questitem clear");
		Assert.False(QuestItemManager.HasQuestItem(QuestItemType.Gear, 1));
		Type("/quest rescue");
		Assert.Equal("Quest 'Rescue' = False", Chat.Last());

		QuestInteractable quest = Make<QuestInteractable>("quest");
		quest.CurrentObjectStateIndex = 2;
		Type("/reset interactables");
		Assert.Equal(0, quest.CurrentObjectStateIndex);
		int resets = SteamUserStats.resets;
		Type("/reset achievements");
		Assert.Equal(resets + 1, SteamUserStats.resets);
		Type("/hazmat true");
		Assert.True(player.HazmatSuit.IsEquipped);
		player.Stats.buffManager.buffs.Add("Strength");
		Type("/reset buff");
		Assert.Empty(player.Stats.buffManager.buffs);
		Assert.False(player.HazmatSuit.IsEquipped);
		bool oldWater = Cheat.UseOldWater;
		Type("/oldwater");
		Assert.Equal("UseOldWater = " + !oldWater, Chat.Last());
		Type("/environmentlight");
		Assert.Equal("Environment light = Off", Chat.Last());
		Assert.False(player.GetComponentInChildren<PlayerEnvironmentLightManager>().pointLight.gameObject.activeSelf);
	}

	[Fact]
	public void ReflectionsBlendUnlessForcedOffOrSetOff()
	{
		ReflectionProbeUpdater updater = player.GetComponentInChildren<ReflectionProbeUpdater>();
		// Set gives the updater its simple cubemap by field name, the texture expected again below
		// when reflections are set to None.
		Set(updater, "cubemapSimple", new Cubemap(8, TextureFormat.RGBA32, false));
		Frames(11);
		Texture reflection = RenderSettings.customReflection;
		// ReflectionProbe.RenderProbe stores the render's number in the texture's contents, so 1
		// is the first finished render.
		Assert.Equal(1, reflection.contents);
		Frames(10);
		// BlendCubemap records the render blended toward and the one blended from, so (2, 1) is a
		// blend from the first render to the second.
		Assert.Equal((2, 1), (reflection.contents, reflection.blendedFrom));
		Frames(3);
		Type("/reflection");
		Assert.Equal("Reflections = Off", Chat.Last());
		float blend = reflection.blend;
		Frames(3);
		Assert.Equal(blend, reflection.blend);
		Type("/reflection on");
		Assert.False(Cheat.ForceReflectionsOff);

		SkyManager.ReflectionMode = GraphicSettings.ReflectionMode.None;
		Frames(1);
		// With reflection mode None, the custom reflection must be the simple cubemap rather than
		// the rendered texture.
		Assert.NotSame(reflection, RenderSettings.customReflection);
		Assert.Same(Get<Cubemap>(updater, "cubemapSimple"), RenderSettings.customReflection);
		SkyManager.ReflectionMode = GraphicSettings.ReflectionMode.Realtime;
		SkyManager.DesiredReflectionResolution = 64;
		Frames(1);
		Assert.Equal(64, updater.GetComponent<ReflectionProbe>().resolution);

		Type("/reflection sphere");
		Assert.Equal("Reflection sphere = Off", Chat.Last());
		Type("/reflection follow");
		Assert.NotSame(updater.transform, updater.reflectionSphere.transform.parent);
		// follow is expected to take the sphere off the updater and put it one unit in front of
		// the player.
		Assert.Equal(player.transform.position + player.transform.forward, updater.reflectionSphere.transform.position);
	}
}
