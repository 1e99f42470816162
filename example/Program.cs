/*
 * Builds a hosted world and then drives it from the console. CreateWorld must run first, because
 * the chat window and player are read from ComponentManager and GameManager.Singleton, which the
 * components fill in as they wake. Main reads standard input until it ends. For each line it hands
 * any non-empty text to ChatManager.SendChatInput and steps the world by 0.1 seconds. It then
 * prints only the chat lines that this input added, along with the player's position and stacks.
 * An exception from handling a line is printed, and the loop goes on.
 */
using System;
using System.Linq;
using Steamworks;
using UnityEngine;

/// <summary>
/// Does the engine's part: makes the game's core objects with this machine as host, then hands each
/// line typed on standard input to the chat as the local player's, runs a frame, and prints the new
/// chat lines and the player's position and inventory.
/// </summary>
public static class Program
{
	public static void Main()
	{
		CreateWorld();
		ChatTextFieldController chat = ComponentManager<ChatTextFieldController>.Value;
		Network_Player player = ComponentManager<Network_Player>.Value;
		Console.WriteLine("Type chat lines; /command runs a cheat, !command a terminal command.");
		for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
		{
			// Remembers how many lines were shown before this input, so that Skip prints only the
			// lines added since.
			int shown = chat.messages.Count;
			try
			{
				// An empty line sends nothing, but a frame still runs and the state is still
				// printed.
				if (line.Length > 0)
				{
					ChatManager.SendChatInput(line);
				}
			}
			catch (Exception e)
			{
				// As the engine does, a handler's exception is logged and the next line is read.
				Console.WriteLine("Exception: " + e.Message);
			}
			Engine.Frame(0.1f);
			chat.messages.Skip(shown).ToList().ForEach(message => Console.WriteLine("chat: " + message));
			// Only slots holding a valid item are listed, each as its unique name followed by " x"
			// and its amount, so a stack of three ends in "x3".
			Console.WriteLine("player at " + player.transform.position + ", inventory: " + string.Join(", ", player.Inventory.slots.Where(s => s.HasValidItemInstance()).Select(s => s.itemInstance.UniqueName + " x" + s.itemInstance.Amount)));
		}
	}

	public static void CreateWorld()
	{
		Engine.Reset();
		GameObject playerPrefab = Object(null, "Player", typeof(Network_Player), typeof(PlayerInventory), typeof(Player), typeof(PersonController), typeof(PlayerStats), typeof(PlayerPickup), typeof(HazmatSuit));
		// Deactivated so that the copy made from it starts inactive, and that copy's components
		// wake only at SetActive(true), after its camera and other children are attached.
		playerPrefab.SetActive(false);
		// Made before the other networked objects, because MonoBehaviour_ID_Network.Awake
		// registers an object index only when ComponentManager holds a Raft_Network.
		Raft_Network network = Object(null, "Network", typeof(Raft_Network), typeof(Network_Host), typeof(Network_Host_Entities)).GetComponent<Raft_Network>();
		// This machine is both the local player and the host, with id 1.
		network.LocalSteamID = network.HostID = new CSteamID(1);
		network.playerPrefab = playerPrefab.GetComponent<Network_Player>();
		// ChatTextFieldController and GameManager wake here and register themselves, which the
		// lookups in Main and the pivot assignment below rely on.
		Object(null, "Managers", typeof(QuestItemManager), typeof(ChunkManager), typeof(TreasurePointManager), typeof(WorldEventManager), typeof(WeatherManager), typeof(WorldShiftManager), typeof(NoteBook), typeof(ChatTextFieldController), typeof(GameManager));
		GameObject canvas = Object(null, "Canvas");
		Object(canvas.transform, "Display texts", typeof(DisplayTextManager));
		// Added after the "Display texts" child exists, since its Awake finds the
		// DisplayTextManager among its children.
		canvas.AddComponent<CanvasHelper>();
		Transform world = Object(null, "World").transform;
		Transform raftCollision = Object(world, "Raft collision", typeof(RaftCollisionManager)).transform;
		Transform raft = Object(raftCollision, "Raft", typeof(BlockCollisionConsolidator), typeof(Raft)).transform;
		// The local player is parented to this pivot at the end, so it sits on the raft.
		GameManager.Singleton.lockedPivot = Object(raft, "Locked pivot").transform;
		GameObject bed = Object(raft, "Bed");
		bed.tag = "RespawnPointBed";
		bed.transform.localPosition = new Vector3(1.5f, 0f, 1.5f);
		Object(raft, "Reciever", typeof(Reciever));

		// The copy is inactive like the prefab, so the id, name and camera below are set before
		// any of its components wake.
		GameObject local = UnityEngine.Object.Instantiate(playerPrefab);
		local.GetComponent<Network_Player>().steamID = network.LocalSteamID;
		local.GetComponent<Network_Player>().characterSettings.Name = "Host";
		Transform camera = Object(local.transform, "Camera", typeof(MouseLook), typeof(FlightCamera)).transform;
		camera.localPosition = new Vector3(0f, 1.6f, 0f);
		camera.GetComponent<FlightCamera>().mouseLookScript = camera.GetComponent<MouseLook>();
		local.GetComponent<Network_Player>().cameraTransform = camera;
		Object(local.transform, "Environment light", typeof(PlayerEnvironmentLightManager)).GetComponent<PlayerEnvironmentLightManager>().pointLight = Object(local.transform, "Point light", typeof(Light)).GetComponent<Light>();
		GameObject probe = Object(local.transform, "Reflection probe", typeof(ReflectionProbe), typeof(ReflectionProbeUpdater));
		probe.GetComponent<ReflectionProbeUpdater>().reflectionSphere = Object(probe.transform, "Reflection sphere");
		local.transform.SetParent(GameManager.Singleton.lockedPivot, false);
		local.SetActive(true);
		// Runs once the world and local player are built; one frame is then stepped before Main
		// reads any input.
		Cheat.Initialize();
		Engine.Frame(0.1f);
	}

	/// <summary>
	/// Creates a named object with the given components and parents it with its local values kept;
	/// a null parent leaves it at the scene root.
	/// </summary>
	static GameObject Object(Transform parent, string name, params Type[] components)
	{
		GameObject gameObject = new GameObject(name, components);
		gameObject.transform.SetParent(parent, false);
		return gameObject;
	}
}
