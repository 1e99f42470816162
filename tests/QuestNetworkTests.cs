/*
 * Tests quest objects in a simulated Steam session. The host checks requirements, consumes items,
 * advances the object state and messages the other players, while a client only sends a request
 * and applies the host's answer. Quest builds the session, the local player, a quest-item manager
 * and one quest object, and logs each OnInteract and OnInteractFail call into events. Sent reads
 * back outgoing messages per receiver, and Join waits a frame so the joined player can be looked
 * up. Later tests cover state-index rules, several quest subclasses and player-count spawner
 * ranges.
 */
using System.Collections.Generic;
using System.Linq;
using FMODUnity;
using Steamworks;
using UnityEngine;
using Xunit;

public class QuestNetworkTests : EngineTest
{
	/// <summary>
	/// Interaction log for the current test, stored as (state index, success). OnInteract entries
	/// are logged as success and OnInteractFail entries as failure, whatever success value the
	/// handler receives.
	/// </summary>
	readonly List<(int index, bool success)> events = new List<(int index, bool success)>();

	static SO_QuestItem Key => QuestItemManager.GetSOQuestItemFromType(QuestItemType.Key);

	/// <summary>
	/// Filters the recorded outgoing messages to one receiver and one message type, in send order.
	/// </summary>
	static List<T> Sent<T>(ulong receiver) => SteamNetworking.sent.Where(s => s.receiver.m_SteamID == receiver).Select(s => s.message).OfType<T>().ToList();

	// A session with the local player, a quest-item manager and a quest object needing a Key and two Planks.
	T Quest<T>(ulong local, ulong host, System.Action<T> setup = null) where T : QuestEventBase
	{
		Network(local, host);
		Player(local);
		Make<QuestItemManager>("quest items");
		T quest = Make<T>("quest", q =>
		{
			q.gameObject.AddComponent<Collider>();
			// With a max index of 1 and no looping, one successful interaction reaches the last
			// state, which the tests observe as the collider being disabled.
			q.objectStateMaxIndex = 1;
			q.isStateIndexLooping = false;
			// The check list and the consume list get the same entries, a Key and two Planks. A
			// success therefore takes the Key and two of the player's Planks.
			InteractRequirement(q.interactRequirement);
			InteractRequirement(q.consumedItemsOnInteract);
			q.OnInteract += (index, atStart, player, success) => events.Add((index, true));
			q.OnInteractFail += (index, atStart, player, success) => events.Add((index, false));
			setup?.Invoke(q);
		});
		// Waits one frame so the new objects finish starting before the test uses them.
		Frames(1);
		return quest;
	}

	static void InteractRequirement(List<QuestEventBase.InteractRequirementItem> list)
	{
		list.Add(new QuestEventBase.InteractRequirementItem { questItem = Key, amount = 1 });
		list.Add(new QuestEventBase.InteractRequirementItem { inventoryItem = ItemManager.GetItemByName("Plank"), amount = 2 });
	}

	static Network_Player Join(ulong steamID)
	{
		SteamNetworking.Join(new CSteamID(steamID));
		Frames(1);
		return ComponentManager<Raft_Network>.Value.GetPlayerFromID(new CSteamID(steamID));
	}

	[Fact]
	public void HostChecksConsumesAdvancesAndTellsTheOthers()
	{
		// Local player 1 is also the host.
		QuestInteractable quest = Quest<QuestInteractable>(1, 1);
		Network_Player local = ComponentManager<Network_Player>.Value;
		Join(2);
		// With no Key and no Planks, the host logs a failure at index 0 and still tells player 2
		// that it failed.
		quest.SendOnInteractNetwork(local);
		Assert.Equal((0, false), Assert.Single(events));
		Assert.False(Assert.Single(Sent<Message_QuestEventInteract>(2)).interactSuccess);

		QuestItemManager.AddQuestItem(QuestItemType.Key, 1, false);
		local.Inventory.AddItem("Plank", 3);
		// A null player fails even with the items present. With the local player, the Key is taken
		// and Planks drop from 3 to 1. The state reaches 1, and player 2 receives the success plus
		// one quest-item update with the Key amount at 0.
		quest.SendOnInteractNetwork(null);
		Assert.Equal((0, false), events.Last());
		quest.SendOnInteractNetwork(local);
		Assert.Equal((1, true), events.Last());
		Assert.False(QuestItemManager.HasQuestItem(QuestItemType.Key, 1));
		Assert.Equal(1, local.Inventory.GetItemCount("Plank"));
		Assert.False(quest.GetComponent<Collider>().enabled);
		Message_QuestEventInteract sent = Sent<Message_QuestEventInteract>(2).Last();
		Assert.Equal((1, true), (sent.interactIndex, sent.interactSuccess));
		Assert.Equal(0, Assert.Single(Sent<Message_QuestItems>(2)).questItems[0].amount);
	}

	[Fact]
	public void HostAnswersAClientsRequestAndForwardsIt()
	{
		QuestInteractable quest = Quest<QuestInteractable>(1, 1, q => q.interactRequirement.Clear());
		Join(2);
		Raft_Network network = ComponentManager<Raft_Network>.Value;
		// Player 3 never joined, so its request leaves the state at 0. The same request from
		// joined player 2 advances it, and one answer with index 1 and success goes back to player
		// 2.
		SteamNetworking.Deliver(new CSteamID(3), new Message_QuestEventInteract(Messages.QuestEventInteract, network.NetworkIDManager, quest.ObjectIndex, 0, false, true, 2));
		Frames(1);
		Assert.Equal(0, quest.CurrentObjectStateIndex);
		SteamNetworking.Deliver(new CSteamID(2), new Message_QuestEventInteract(Messages.QuestEventInteract, network.NetworkIDManager, quest.ObjectIndex, 0, false, true, 2));
		Frames(1);
		Assert.Equal(1, quest.CurrentObjectStateIndex);
		Message_QuestEventInteract answer = Assert.Single(Sent<Message_QuestEventInteract>(2));
		Assert.Equal((1, true), (answer.interactIndex, answer.interactSuccess));
	}

	[Fact]
	public void ClientAsksTheHostAndAppliesItsAnswer()
	{
		// Local player 2 is a client of host 1. Interacting only sends one request to the host,
		// flagged with an inventory requirement, and leaves the state at 0.
		QuestInteractable quest = Quest<QuestInteractable>(2, 1);
		Network_Player local = ComponentManager<Network_Player>.Value;
		local.Inventory.AddItem("Plank", 2);
		Join(1);
		quest.SendOnInteractNetwork(local);
		Assert.Equal(0, quest.CurrentObjectStateIndex);
		Message_QuestEventInteract request = Assert.Single(Sent<Message_QuestEventInteract>(1));
		Assert.True(request.hasInventoryRequirement);

		Raft_Network network = ComponentManager<Raft_Network>.Value;
		// The host's quest-item update sets the Key count to 3. Its success answer at index 1
		// moves the state, fires OnInteract and takes the client's two Planks.
		SteamNetworking.Deliver(new CSteamID(1), new Message_QuestItems(Messages.QuestItems, network.NetworkIDManager, ComponentManager<QuestItemManager>.Value.ObjectIndex, new[] { new QuestItem(Key, 3) }));
		SteamNetworking.Deliver(new CSteamID(1), new Message_QuestEventInteract(Messages.QuestEventInteract, network.NetworkIDManager, quest.ObjectIndex, 1, true, true, 2));
		Frames(1);
		Assert.True(QuestItemManager.HasQuestItem(QuestItemType.Key, 3));
		Assert.Equal(1, quest.CurrentObjectStateIndex);
		Assert.Equal((1, true), events.Last());
		Assert.Equal(0, local.Inventory.GetItemCount("Plank"));
	}

	[Fact]
	public void StateIndexRestoresSetsLoopsAndResets()
	{
		QuestInteractable quest = Quest<QuestInteractable>(1, 1, q => q.objectStateMaxIndex = 2);
		// Restoring to 2 fires OnInteract for 1 and then for 2. Reaching the max state disables
		// the collider, and ResetFromCheat brings back state 0 and the collider.
		quest.RestoreObjectStateIndex(2);
		Assert.Equal(new[] { (1, true), (2, true) }, events);
		Assert.False(quest.GetComponent<Collider>().enabled);
		quest.ResetFromCheat();
		Assert.Equal(0, quest.CurrentObjectStateIndex);
		Assert.True(quest.GetComponent<Collider>().enabled);
		// Without looping, 5 clamps to the max of 2. With looping, 3 wraps to 0, consistent with
		// three states 0 to 2.
		quest.SetNewObjectStateIndex(5);
		Assert.Equal(2, quest.CurrentObjectStateIndex);
		quest.isStateIndexLooping = true;
		quest.CurrentObjectStateIndex = 3;
		Assert.Equal(0, quest.CurrentObjectStateIndex);
	}

	[Fact]
	public void BicyclePlingsOnTheHostAndTellsClients()
	{
		QuestInteractable_Balboa_Bicycle bicycle = Quest<QuestInteractable_Balboa_Bicycle>(1, 1, b =>
		{
			// Sets the pling interval between 2 and 3. After 7 frames nothing has played; after
			// 10, one pling plays, player 2 is told, and the next interval is drawn from the same
			// range.
			Set(b, "plingInterval", new Interval_Float { minValue = 2f, maxValue = 3f });
			b.plingSoundEmitter = b.gameObject.AddComponent<StudioEventEmitter>();
		});
		Join(2);
		Frames(7);
		Assert.Empty(RuntimeManager.played);
		Frames(3);
		Assert.Single(RuntimeManager.played);
		Assert.Single(Sent<Message_NetworkBehaviour_ID>(2), m => m.Type == Messages.Balboa_BicyclePling);
		Assert.InRange(Get<float>(bicycle, "currentPingInterval"), 2f, 3f);
		// Moving the state to 1 stops further plings through 40 more frames.
		bicycle.CurrentObjectStateIndex = 1;
		Frames(40);
		Assert.Single(RuntimeManager.played);

		Engine.Reset();
		// In a second session as client 2, no pling plays on its own; a pling message from host 1
		// plays exactly one.
		bicycle = Quest<QuestInteractable_Balboa_Bicycle>(2, 1, b => b.plingSoundEmitter = b.gameObject.AddComponent<StudioEventEmitter>());
		Frames(20);
		Assert.Empty(RuntimeManager.played);
		SteamNetworking.Deliver(new CSteamID(1), new Message_NetworkBehaviour_ID(Messages.Balboa_BicyclePling, null, bicycle.ObjectIndex));
		Frames(1);
		Assert.Single(RuntimeManager.played);
	}

	[Fact]
	public void RelayStationButtonReportsPressesUntilDestroyed()
	{
		int pressed = 0;
		QuestInteractable_Balboa_RelayStationButton button = Quest<QuestInteractable_Balboa_RelayStationButton>(1, 1, b => b.interactRequirement.Clear());
		// Static callback: a press with a null player does not count and a press by the local
		// player does. Destroying the button clears the callback and removes the button from the
		// network ID manager.
		QuestInteractable_Balboa_RelayStationButton.OnBalboaRelayStationButtonPressed = () => pressed++;
		button.SendOnInteractNetwork(null);
		button.SendOnInteractNetwork(ComponentManager<Network_Player>.Value);
		Assert.Equal(1, pressed);
		Object.Destroy(button.gameObject);
		Assert.Null(QuestInteractable_Balboa_RelayStationButton.OnBalboaRelayStationButtonPressed);
		Assert.Null(ComponentManager<Raft_Network>.Value.NetworkIDManager.GetNetworkBehaviour(button.ObjectIndex));
	}

	[Fact]
	public void WaterPumpPumpsAtStateOneUntilDisabled()
	{
		ParticleSystem particles = new GameObject("pump particles").AddComponent<ParticleSystem>();
		QuestInteractable_Caravan_WaterPump pump = Quest<QuestInteractable_Caravan_WaterPump>(1, 1, p =>
		{
			p.interactRequirement.Clear();
			p.consumedItemsOnInteract.Clear();
			p.objectStateMaxIndex = 2;
			// Fills the private fields with the particle system, 3 emissions and a sound event
			// path.
			Set(p, "pumpParticles", particles);
			Set(p, "amountOfParticles", 3);
			Set(p, "eventRef_emit", "event:/pump");
		});
		// The first interaction plays the particles once at once, and within 5 frames reaches 3
		// plays with 3 sounds. A further interaction adds none. Back at state 0, one more
		// interaction plays once, and disabling the object stops the rest, leaving 4.
		pump.SendOnInteractNetwork(ComponentManager<Network_Player>.Value);
		Assert.Equal(1, particles.playCount);
		Frames(5);
		Assert.Equal(3, particles.playCount);
		Assert.Equal(3, RuntimeManager.played.Count);
		pump.SendOnInteractNetwork(ComponentManager<Network_Player>.Value);
		Assert.Equal(3, particles.playCount);
		pump.SetNewObjectStateIndex(0);
		pump.SendOnInteractNetwork(ComponentManager<Network_Player>.Value);
		pump.gameObject.SetActive(false);
		Frames(5);
		Assert.Equal(4, particles.playCount);
	}

	[Fact]
	public void PlayerCountPicksTheRangeAndItsSpawners()
	{
		// One spawner per range; ShouldSpawn shows which range is active.
		LandmarkEntitySpawner[] spawners = { new GameObject("low").AddComponent<LandmarkEntitySpawner>(), new GameObject("medium").AddComponent<LandmarkEntitySpawner>(), new GameObject("high").AddComponent<LandmarkEntitySpawner>() };
		Network();
		Player();
		Make<PlayerCount_Component_Spawner>("spawner", s =>
		{
			// Ranges are 0–1 low, 2–3 medium and 4–8 high. One player gives low, a second player
			// joining gives medium, and that player leaving gives low again.
			s.playerRange = new PlayerCount_Component.PlayerRange
			{
				lowRange = new Interval_Int { minValue = 0, maxValue = 1 },
				mediumRange = new Interval_Int { minValue = 2, maxValue = 3 },
				highRange = new Interval_Int { minValue = 4, maxValue = 8 }
			};
			s.spawner_lowRange = new List<LandmarkEntitySpawner> { spawners[0] };
			// A null entry in the medium list is tolerated.
			s.spawner_mediumRange = new List<LandmarkEntitySpawner> { spawners[1], null };
			s.spawner_highRange = new List<LandmarkEntitySpawner> { spawners[2] };
		});
		Frames(1);
		Assert.Equal(new[] { true, false, false }, spawners.Select(s => s.ShouldSpawn));
		Join(2);
		Assert.Equal(new[] { false, true, false }, spawners.Select(s => s.ShouldSpawn));
		SteamNetworking.Leave(new CSteamID(2));
		Frames(1);
		Assert.Equal(new[] { true, false, false }, spawners.Select(s => s.ShouldSpawn));
		// After HostID is set to player 2, who is not the local player, player 3 joining leaves
		// the low range active.
		ComponentManager<Raft_Network>.Value.HostID = new CSteamID(2);
		Join(3);
		Assert.Equal(new[] { true, false, false }, spawners.Select(s => s.ShouldSpawn));
	}
}
