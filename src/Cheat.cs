/*
 * Parses chat cheat commands and runs them against the running game. HandleCheatCode takes the
 * text after the command delimiter, splits it on spaces and picks a handler by testing, in a fixed
 * order, which keyword the first word contains. Each handler then reads its further words from the
 * same array. Handlers share static references to game components that Initialize caches, so
 * Initialize must run before any command, and IsSteamIDLocalPlayer depends on the cached player.
 * Many handlers act only for the local player or only on the host, and a marked position and
 * several toggle flags persist between commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Steamworks;

public partial class Cheat : MonoBehaviour_ID_Network
{
    /// <summary>
    /// Cached raft component, assigned in Initialize and read by the raft and motorweight commands.
    /// </summary>
    public static Raft raft;

    /// <summary>
    /// True when the local player passes AllowCheatsForUser at Initialize time; only Initialize
    /// sets it in this class, and HandleCheatCode itself does not consult it.
    /// </summary>
    public static bool UseCheats = false;
    public static bool UseGodMode = false;
    /// <summary>
    /// Flipped by the oldwater command each time it runs; no argument is read.
    /// </summary>
    public static bool UseOldWater = false;
    /// <summary>
    /// Flipped by any reciever command whose second word contains "force"; the toggle has no
    /// local-player or host check.
    /// </summary>
    public static bool ForceRecieverToggle = false;
    /// <summary>
    /// Set by the reflection command: no argument toggles it, "on" clears it and "off" sets it.
    /// </summary>
    public static bool ForceReflectionsOff = false;
    public static float FireworkLifeTime = 0.0f;

    /// <summary>
    /// Time scale requested by cheats. SetTargetTimeScale keeps it within 0.01 to 150 and reset
    /// timescale restores 1, but a direct write to this public field skips that clamp.
    /// </summary>
    public static float TargetTimeScale = 1f;

    /// <summary>
    /// Component references cached by Initialize and shared by every handler. A handler run before
    /// Initialize sees null here, except for player, steamUsers and raftColliManager, which are
    /// also filled lazily.
    /// </summary>
    private static CanvasHelper canvas;
    private static Network_Player player;
    private static WeatherManager weatherManager;
    private static Network_Host_Entities networkHostEntities;
    private static ChunkManager chunkManager;
    /// <summary>
    /// Not set by Initialize; the raft command looks it up under the raft's parent on first use and
    /// keeps it.
    /// </summary>
    private static RaftCollisionManager raftColliManager;
    private static TreasurePointManager treasurePointManager;
    private static Raft_Network network;
    /// <summary>
    /// Loaded once from the SteamUsers resources folder and reused by both permission checks.
    /// </summary>
    private static SO_SteamUser[] steamUsers;
    private static RemoteConfigManager remoteConfigManager;

    /// <summary>
    /// Shared between mark and recall. It starts at the origin, so a recall before any mark moves
    /// the player to world zero.
    /// </summary>
    private static Vector3 markLocation = Vector3.zero;

    /// <summary>
    /// Must run once the scene's components exist. It caches them for all handlers, then derives
    /// UseCheats from the freshly cached player. WeatherManager is found by a scene search rather
    /// than through ComponentManager.
    /// </summary>
    public static void Initialize()
    {
        player = ComponentManager<Network_Player>.Value;
        canvas = ComponentManager<CanvasHelper>.Value;
        weatherManager = UnityEngine.Object.FindObjectOfType<WeatherManager>();
        raft = ComponentManager<Raft>.Value;
        networkHostEntities = ComponentManager<Network_Host_Entities>.Value;
        network = ComponentManager<Raft_Network>.Value;
        chunkManager = ComponentManager<ChunkManager>.Value;
        treasurePointManager = ComponentManager<TreasurePointManager>.Value;
        // The SteamUsers list has to be loaded before AllowCheatsForLocalPlayer walks it on the
        // next line.
        LoadSteamUserSO();
        UseCheats = AllowCheatsForLocalPlayer();
    }

    public static void LoadSteamUserSO()
    {
        // Guarded so the resource load happens only on the first call; later calls reuse the
        // array.
        if (steamUsers == null)
        {
            steamUsers = Resources.LoadAll<SO_SteamUser>("SteamUsers");
        }
    }

    /// <summary>
    /// Routes one chat message to a handler. Each test is a substring check on the first word, not
    /// an equality, so the first keyword in the chain that appears anywhere in that word wins;
    /// "giveme" still reaches Give, for example. Many tests also require a minimum word count, and
    /// when that count is not met control falls through to later tests.
    /// </summary>
    public static void HandleCheatCode(string p_message, string p_commandDelimeter, CSteamID p_steamID)
    {
        //cut off commandDelineater
        string str = p_message.Substring(p_commandDelimeter.Length, p_message.Length - 1);
        // An empty remainder means nothing followed the delimiter, so there is no command to
        // route.
        if (str == string.Empty)
        {
            return;
        }

        // Splitting on single spaces keeps empty words where spaces repeat, so "give  plank"
        // yields three entries with an empty second word.
        string[] entries = str.Split(' ');

        //handle actual codes, first piece of text
        if (entries.Length == 0)
        {
            return;
        }

        // The first five tests (give, set, shift, reset, landmark) compare case-sensitively, while
        // the later ones ignore case.
        if (entries[0].Contains("give") && entries.Length >= 2)
        {
            Give(entries, p_steamID);
        }
        else if (entries[0].Contains("set") && !entries[0].Contains("reset") && entries.Length >= 3)
        {
            // Every word containing "reset" also contains "set", so the set branch excludes such
            // words explicitly and leaves them for the reset branch further down.
            Set(entries, p_steamID);
        }
        else if (entries[0].Contains("shift"))
        {
            // Takes no further words; any first word containing "shift" asks the host to re-centre
            // the world.
            WorldShift(p_steamID);
        }
        else if (entries[0].Contains("reset") && entries.Length >= 2)
        {
            Reset(entries, p_steamID);
        }
        else if (entries[0].Contains("landmark") && entries.Length >= 2)
        {
            Landmark(entries, p_steamID);
        }
        else if (entries[0].Contains("spawn", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Spawn(entries, p_steamID);
        }
        else if (entries[0].Contains("tp", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Teleport(entries, p_steamID);
        }
        else if (entries[0].Contains("show", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Show(entries, p_steamID);
        }
        else if (entries[0].Contains("animals", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Animals(entries, p_steamID);
        }
        else if (entries[0].Contains("questitem", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            // questitem must be tested before quest, because every word containing "questitem"
            // also contains "quest".
            QuestItem(entries, p_steamID);
        }
        else if (entries[0].Contains("quest", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Quest(entries, p_steamID);
        }
        else if (entries[0].Contains("raft", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Raft(entries, p_steamID);
        }
        else if (entries[0].Contains("weather", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Weather(entries, p_steamID);
        }
        else if (entries[0].Contains("unlock", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Unlock(entries, p_steamID);
        }
        else if (entries[0].Contains("notebook", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Notebook(entries, p_steamID);
        }
        else if (entries[0].Contains("nuke", StringComparison.OrdinalIgnoreCase))
        {
            // nuke ignores any further words and has no host or local-player check here.
            Nuke();
        }
        else if (entries[0].Contains("build", StringComparison.OrdinalIgnoreCase))
        {
            // build is reached with any word count; Build falls back to a size of 1 when no usable
            // number follows.
            Build(entries, p_steamID);
        }
        else if (entries[0].Contains("camera", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Camera(entries, p_steamID);
        }
        else if (entries[0].Contains("weight", StringComparison.OrdinalIgnoreCase) && entries.Length == 1)
        {
            // weight only answers when it is the sole word; with more words this test fails and
            // later tests are tried.
            ComponentManager<ChatTextFieldController>.Value.AddUITextMessage("Raft weight = " + RaftWeightManager.FoundationWeight, p_steamID);
        }
        else if (entries[0].Contains("reciever", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Reciever(entries, p_steamID);
        }
        else if (entries[0].Contains("reflection", StringComparison.OrdinalIgnoreCase))
        {
            Reflections(entries, p_steamID);
        }
        else if (entries[0].Contains("kit", StringComparison.OrdinalIgnoreCase))
        {
            Kit(entries, p_steamID);
        }
        else if (entries[0].Contains("environmentlight", StringComparison.OrdinalIgnoreCase))
        {
            EnvironmentLight(entries, p_steamID);
        }
        else if (entries[0].Contains("simulate", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            Simulate(entries, p_steamID);
        }
        else if (entries[0].Contains("cook", StringComparison.OrdinalIgnoreCase))
        {
            CookingTable(entries, p_steamID);
        }
        else if (entries[0].Contains("mark", StringComparison.OrdinalIgnoreCase))
        {
            // "landmark" with a second word is caught much earlier. A lone "landmark" fails that
            // test's word-count requirement and ends up here, where it is handled as a mark
            // because it contains "mark".
            Mark(entries, p_steamID);
        }
        else if (entries[0].Contains("recall", StringComparison.OrdinalIgnoreCase))
        {
            Recall(entries, p_steamID);
        }
        else if (entries[0].Contains("worldeventstop", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            // worldeventstop is tested before worldevent for the same containment reason as
            // questitem and quest.
            WorldEventStop(entries, p_steamID);
        }
        else if (entries[0].Contains("worldevent", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            WorldEvent(entries, p_steamID);
        }
        else if (entries[0].Contains("print", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            PrintCheat(entries, p_steamID);
        }
        else if (entries[0].Contains("hazmat", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            HandleHazmatSuit(entries, p_steamID);
        }
        else if (entries[0].Contains("oldwater", StringComparison.OrdinalIgnoreCase))
        {
            HandleOldWater(entries, p_steamID);
        }

        else if (entries[0].Contains("bakeblocks", StringComparison.OrdinalIgnoreCase) && entries.Length >= 2)
        {
            HandleBakingBlocks(entries, p_steamID);
        }
        else if (entries[0].Contains("honk", StringComparison.OrdinalIgnoreCase))
        {
            //As a way to help people use they're horns without having to aim at them pointlessly.
            Honk(entries, p_steamID);
        }
        else if (entries[0].Contains("DestroyBlock", StringComparison.OrdinalIgnoreCase))
        {
            // The keyword is compared ignoring case, so "destroyblock" also reaches DestroyBlocks.
            DestroyBlocks(entries, p_steamID);
        }
    }

    /// <summary>
    /// Parses the message the same way as HandleCheatCode but recognises a single keyword: a first
    /// word containing "cheat" posts a debug chat line when the local Steam ID passes the external
    /// dev check. It reads the network field that Initialize caches.
    /// </summary>
    public static void HandleTerminalCommand(string p_message, string p_commandDelimeter, CSteamID p_steamID)
    {
        //cut off commandDelineater
        string str = p_message.Substring(p_commandDelimeter.Length, p_message.Length - 1);
        if (str == string.Empty)
        {
            return;
        }

        string[] entries = str.Split(' ');

        //handle actual codes, first piece of text
        if (entries.Length == 0)
        {
            return;
        }

        if (entries[0].Contains("cheat") && RemoteConfigManager.ExternalLocalUserIsDevCheck(network.LocalSteamID))
        {
            ChatManager.SendDebugChatMessage("LocalPlayer is considered a DEV.");
        }
    }

    /// <summary>
    /// Fills the cached player lazily if Initialize has not yet found one, then defers to
    /// AllowCheatsForUser. Without a player component it reports false.
    /// </summary>
    public static bool AllowCheatsForLocalPlayer()
    {
        if (player == null)
        {
            player = ComponentManager<Network_Player>.Value;
        }
        if (player != null)
        {
            return AllowCheatsForUser(player.steamID);
        }

        return false;
    }
    /// <summary>
    /// Grants cheats in two tiers. A Steam ID in RemoteConfigManager.validDevIds, or one accepted
    /// by CheckIfUserIsDev, returns true at once. Otherwise the ID must appear in the loaded
    /// SteamUsers list with any user level other than NONE. An ID missing from the list, or listed
    /// only as NONE, gets false.
    /// </summary>
    public static bool AllowCheatsForUser(CSteamID cSteamID)
    {
        bool value = false;
        bool value2 = false;

        // Loaded here as well, so the check works when called before Initialize.
        LoadSteamUserSO();

        if (steamUsers == null || steamUsers.Length == 0)
        {
            value2 = false;
        }

        //use the built in dev check first.
        if (RemoteConfigManager.validDevIds.Contains(cSteamID))
        {
            value = true;
        }
        else
        {
            //use any additional checks here... 
            value = RemoteConfigManager.CheckIfUserIsDev(cSteamID);
        }

        //local user check
        if (value == true)
        {
            return value;
        }

        //normal user level check, clamp it at global server level just in case.
        for (int i = 0; i < steamUsers.Length; i++)
        {
            // The loop does not break. If the same ID appears more than once, a single entry with
            // a non-NONE level is enough to grant access.
            if (steamUsers[i].ID == cSteamID.m_SteamID && steamUsers[i].userLevel != SO_SteamUser.UserLevel.NONE)
            {
                value2 = true;
            }
        }
        return value2;
    }


    /// <summary>
    /// Same lazy player lookup as AllowCheatsForLocalPlayer, but it feeds the stricter IsUserDev
    /// check.
    /// </summary>
    public static bool IsLocalPlayerDev()
    {
        if (player == null)
        {
            player = ComponentManager<Network_Player>.Value;
        }
        if (player != null)
        {
            return IsUserDev(player.steamID);
        }

        return false;
    }
    /// <summary>
    /// Same two-tier check as AllowCheatsForUser but stricter at the second tier: a listed user
    /// counts only at DEVELOPER level. A listed user whose level is neither NONE nor DEVELOPER
    /// therefore passes AllowCheatsForUser but fails here.
    /// </summary>
    public static bool IsUserDev(CSteamID cSteamID)
    {
        bool value = false;
        bool value2 = false;

        LoadSteamUserSO();

        //use the built in dev check first.
        if (RemoteConfigManager.validDevIds.Contains(cSteamID))
        {
            value = true;
        }
        else
        {
            //use any additional checks here... 
            value = RemoteConfigManager.CheckIfUserIsDev(cSteamID);
        }

        //local user check
        if (value == true)
        {
            return value;
        }

        //normal user level check, clamp it at global server level just in case.
        for (int i = 0; i < steamUsers.Length; i++)
        {
            if (steamUsers[i].ID == cSteamID.m_SteamID && steamUsers[i].userLevel == SO_SteamUser.UserLevel.DEVELOPER)
            {
                value2 = true;
            }
        }
        return value2;
    }

    /// <summary>
    /// Either clears chunk points or adds one ahead of the raft. "landmark clear all" clears
    /// everything, and "landmark clear &lt;text&gt;" clears the first ChunkPointType, in enum
    /// order, whose name contains the text. Any other second word adds a cheat chunk point of the
    /// first matching type, placed along the raft's normalised direction at a distance chosen per
    /// type. Nothing happens when no type matches, and there is no host or local-player check.
    /// </summary>
    private static void Landmark(string[] entries, CSteamID steamID)
    {
        string landmarkType = entries[1];

        Array landmarkTypes = Enum.GetValues(typeof(ChunkPointType));
        // Default placement distance, which the switch below shortens for some types. With the
        // raft heading (3, 0, 4), a radio tower gets the offset (0.6, 0, 0.8) * 50 = (30, 0, 40).
        int worldPositionXZ = 150;
        foreach (ChunkPointType type in landmarkTypes)
        {
            // A "clear" word with no third word is not treated as a clear request; it goes to the
            // type-name match below instead.
            if (landmarkType.Contains("clear", StringComparison.OrdinalIgnoreCase) && entries.Length >= 3)
            {
                string clearCategory = entries[2];
                if (clearCategory.Contains("all", StringComparison.OrdinalIgnoreCase))
                {
                    chunkManager.ClearAllChunkPoints();
                    return;
                }

                if (type.ToString().Contains(clearCategory, StringComparison.OrdinalIgnoreCase))
                {
                    chunkManager.ClearChunkPoints(type);
                    return;
                }
            }
            else
            {
                if (type.ToString().Contains(landmarkType, StringComparison.OrdinalIgnoreCase))
                {
                    switch (type)
                    {
                        case ChunkPointType.Landmark_Small:
                        case ChunkPointType.Landmark_RadioTower:
                            worldPositionXZ = 50;
                            break;
                        case ChunkPointType.Landmark_FloatingRaft:
                            worldPositionXZ = 30;
                            break;
                    }
                    // global:: is needed because this class has its own static Raft method, which
                    // hides the Raft type name inside the class.
                    chunkManager.AddChunkPointCheat(type, global::Raft.direction.normalized * worldPositionXZ);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Host-only. Spawns count copies (third word, default 1) of the first AI_NetworkBehaviourType
    /// whose name contains the second word, choosing a position per type; domestic animals are
    /// tamed immediately. If a spawn-position query fails for one copy, the whole command stops:
    /// copies already created stay and the rest are skipped.
    /// </summary>
    private static void Spawn(string[] entries, CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        string entityName = entries[1];
        // Placement follows the player identified by the sender's Steam ID, which is not
        // necessarily the local player.
        Network_Player networkPlayerFromID = network.GetPlayerFromID(p_steamID);
        Array values = Enum.GetValues(typeof(AI_NetworkBehaviourType));
        foreach (AI_NetworkBehaviourType type in values)
        {
            if (type.ToString().Contains(entityName, StringComparison.OrdinalIgnoreCase))
            {
                int amountDefaultToOne = GetAmountFromEntries(entries, 1);
                for (int i = 0; i < amountDefaultToOne; i++)
                {
                    //default to in front of player
                    Vector3 spawnPosition = networkPlayerFromID.FeetPosition + networkPlayerFromID.transform.forward * 2;
                    // Any type the switch does not list keeps the default position of 2 m in front
                    // of the feet.
                    switch (type)
                    {
                        case AI_NetworkBehaviourType.Shark:
                            spawnPosition = networkHostEntities.GetSharkSpawnPosition();
                            break;
                        case AI_NetworkBehaviourType.PufferFish:
                            spawnPosition = networkPlayerFromID.FeetPosition + networkPlayerFromID.transform.forward * 4;
                            // Pufferfish go 4 m ahead and are forced to y = -1 or lower. Facing
                            // level with feet at y = 0.5 gives 0.5, lowered to -1; feet at y = -3
                            // keep -3.
                            if (spawnPosition.y > -1f)
                            {
                                spawnPosition.y = -1f;
                            }
                            break;
                        case AI_NetworkBehaviourType.StoneBird:
                        case AI_NetworkBehaviourType.StoneBird_Caravan:
                            spawnPosition = networkPlayerFromID.FeetPosition + new Vector3(UnityEngine.Random.Range(3f, 10f), 10f, UnityEngine.Random.Range(3f, 10f));
                            // Stone birds get a random offset of 3 to 10 m on x and z plus 10 m
                            // up, then a floor of y = 15. Feet at y = 1 give 11, which is raised
                            // to 15.
                            if (spawnPosition.y < 15f)
                            {
                                spawnPosition.y = 15f;
                            }
                            break;
                        case AI_NetworkBehaviourType.Llama:
                        case AI_NetworkBehaviourType.Goat:
                        case AI_NetworkBehaviourType.Chicken:
                            //default to 1 meter infront.
                            spawnPosition = networkPlayerFromID.FeetPosition + networkPlayerFromID.transform.forward;
                            break;
                        case AI_NetworkBehaviourType.Dolphin:
                        case AI_NetworkBehaviourType.Turtle:
                        case AI_NetworkBehaviourType.Stingray:
                            // These queries take the default position by ref and may rewrite it;
                            // 50 here and 300 for whales are passed as the distance argument. A
                            // false result ends the whole command, not just this copy.
                            if (!networkHostEntities.GetSpawnPositionDontCollideWithChunkPoint(ref spawnPosition, 50f))
                            {
                                return;
                            }
                            break;
                        case AI_NetworkBehaviourType.Whale:
                            if (!networkHostEntities.GetSpawnPositionDontCollideWithChunkPoint(ref spawnPosition, 300f))
                            {
                                return;
                            }
                            break;
                        case AI_NetworkBehaviourType.BirdPack:
                            if (!networkHostEntities.GetBirdpackSpawnPosition(ref spawnPosition))
                            {
                                return;
                            }
                            break;
                    }
                    AI_NetworkBehaviour behaviour = networkHostEntities.CreateAINetworkBehaviour(type, spawnPosition);
                    // Domestic animals are tamed right after creation so they arrive already
                    // tamed.
                    if (behaviour is AI_NetworkBehaviour_Domestic)
                    {
                        (behaviour as AI_NetworkBehaviour_Domestic).QuickTameLate();
                    }
                }
                return;
            }
        }
    }

    /// <summary>
    /// Clamps to the range 0.01 to 150, so 0 becomes 0.01 and 200 becomes 150; the lower bound
    /// keeps the target above zero.
    /// </summary>
    public static void SetTargetTimeScale(float newScale)
    {
        TargetTimeScale = Mathf.Clamp(newScale, 0.01f, 150f);
    }

    /// <summary>
    /// Reads a count from the third word. "spawn shark 3" gives 3, while a missing or non-integer
    /// third word gives defaultAmount. Zero and negative numbers parse and are returned as they
    /// are.
    /// </summary>
    private static int GetAmountFromEntries(string[] entries, int defaultAmount)
    {
        if (entries.Length >= 3 && int.TryParse(entries[2], out int amount))
        {
            return amount;
        }
        return defaultAmount;
    }

    /// <summary>
    /// Local-player only. It prefers an item whose UniqueName equals the second word, ignoring
    /// case, and only then falls back to the first item whose name merely contains it. An exact
    /// name is therefore never shadowed by a longer one earlier in the list. The count comes from
    /// the third word, default 1.
    /// </summary>
    private static void Give(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        List<Item_Base> allItems = ItemManager.GetAllItems();
        Item_Base item = allItems.Find(i => i.UniqueName.Equals(entries[1], StringComparison.OrdinalIgnoreCase));
        if (item == null)
        {
            item = allItems.Find(i => i.UniqueName.Contains(entries[1], StringComparison.OrdinalIgnoreCase));
        }
        if (item != null)
        {
            player.Inventory.AddItem(item.UniqueName, GetAmountFromEntries(entries, 1));
        }
    }

    /// <summary>
    /// Local-player only, and the third word must parse as a float or nothing happens. That one
    /// number feeds every branch: truncated to int for durability and for the frequency index, used
    /// as a fraction of max health for blockhealth, and clamped for timescale.
    /// </summary>
    private static void Set(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false || !float.TryParse(entries[2], out float amount))
        {
            return;
        }

        string commandString = entries[1];
        if (commandString.Contains("durability", StringComparison.OrdinalIgnoreCase))
        {
            SetDurability(entries, p_steamID, (int)amount);
        }
        else if (commandString.Contains("frequency", StringComparison.OrdinalIgnoreCase))
        {
            Frequencies(entries, p_steamID, amount);
        }
        else if (commandString.Contains("blockhealth", StringComparison.OrdinalIgnoreCase))
        {
            SetBlockHealth(amount, p_steamID);
        }
        else if (commandString.Contains("timescale", StringComparison.OrdinalIgnoreCase))
        {
            SetTargetTimeScale(amount);
        }
    }

    //fills a square of foundations around the raft's origin, size blocks out from it each way.
    private static void Build(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        // "build 2" gives size 2 and a 5 x 5 square. A missing or unparsable number gives size 1
        // and a 3 x 3 square, and a negative size makes the loops run zero times.
        int size;
        if (entries.Length < 2 || !int.TryParse(entries[1], out size))
        {
            size = 1;
        }
        // Grid spacing. With size 2, the local positions run from -3 to 3 on x and z in steps of
        // 1.5.
        const float foundationSize = 1.5f;
        // Placed blocks are fetched once before the loops. Every grid cell visited is distinct, so
        // no cell filled during this run is checked again.
        PlacedBlockSet blockSet = new PlacedBlockSet { placedBlocks = BlockCreator.GetPlacedBlocks() };
        Item_Base foundation = ItemManager.GetItemByName("Block_Foundation");
        for (int x = -size; x <= size; x++)
        {
            for (int z = -size; z <= size; z++)
            {
                Vector3 localPosition = new Vector3(x, 0f, z) * foundationSize;
                // A cell that already holds a block within 0.05 of its centre is skipped, so
                // running build again only fills the gaps.
                if (!IsBlockAtLocalPosition(localPosition, ref blockSet))
                {
                    BlockCreator.CreateBlock(foundation, localPosition);
                }
            }
        }
    }

    /// <summary>
    /// Overwrites the Uses count of the item in the selected hotbar slot; an empty slot, or one
    /// without a valid item instance, is left alone.
    /// </summary>
    private static void SetDurability(string[] entries, CSteamID p_steamID, int amount)
    {
        Slot selectedHotbarSlot = player.Inventory.GetSelectedHotbarSlot();
        if (selectedHotbarSlot != null && selectedHotbarSlot.HasValidItemInstance())
        {
            selectedHotbarSlot.itemInstance.Uses = amount;
        }
    }
    /// <summary>
    /// With exactly four words ("set frequency &lt;index&gt; &lt;digits&gt;") it rewrites the
    /// digits of RecieverFrequency.AllFrequencies[index]. With any other word count it switches
    /// every Reciever in the scene to frequency index amount.
    /// </summary>
    private static void Frequencies(string[] entries, CSteamID p_steamID, float amount)
    {
        //set indiv frequency
        if (entries.Length == 4)
        {
            string freqString = entries[3];
            // amount arrives as a float, so 2.7 selects index 2.
            RecieverFrequency frequency = RecieverFrequency.AllFrequencies[(int)amount];

            // Digits are written only when their count equals the frequency's length. "1234" fills
            // a four-number frequency with 1, 2, 3 and 4, while a three-digit string leaves it
            // unchanged.
            if (frequency != null && freqString.Length == frequency.numbers.Length)
            {
                for (int i = 0; i < frequency.numbers.Length; i++)
                {
                    // Char.GetNumericValue returns -1 for a non-digit character, and that -1 is
                    // stored as it is.
                    int numFromString = (int)Char.GetNumericValue(freqString.ElementAt(i));
                    frequency.numbers[i] = numFromString;
                }
            }
        }
        else  //swtich to this frequency
        {
            // Searches the whole scene on each call and applies the index to every receiver found.
            Reciever[] recievers = FindObjectsOfType<Reciever>();
            for (int i = 0; i < recievers.Length; i++)
            {
                recievers[i].SetFrequencyIndexCheat((int)amount);
            }
        }
    }

    /// <summary>
    /// Local-player only. The landmark and treasure checks are independent ifs, so a second word
    /// containing both keywords prints both reports; both comparisons are case-sensitive.
    /// </summary>
    private static void Show(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        string commandString = entries[1];
        if (commandString.Contains("landmark"))
        {
            ChatTextFieldController chatTextFieldController = ComponentManager<ChatTextFieldController>.Value;
            if (player != null && chatTextFieldController != null)
            {
                Landmark closestLandmark = null;
                float closestLandmarkDistance = float.MaxValue;
                // Linear scan for the nearest active landmark, measured on the horizontal plane
                // only, so height differences do not count.
                for (int i = 0; i < WorldManager.AllLandmarks.Count; i++)
                {
                    Landmark activeLandmark = WorldManager.AllLandmarks[i];
                    if (activeLandmark != null && activeLandmark.gameObject.activeInHierarchy)
                    {
                        float distanceXZ = activeLandmark.transform.position.DistanceXZ(player.transform.position);
                        if (distanceXZ < closestLandmarkDistance)
                        {
                            closestLandmarkDistance = distanceXZ;
                            closestLandmark = activeLandmark;
                        }
                    }
                }
                // closestLandmarkDistance stays float.MaxValue when nothing is found, but the null
                // check selects the other message first.
                string cheatString = closestLandmark == null ? "Can't find any landmark" : "Landmark Index [" + closestLandmark.uniqueLandmarkIndex + "] " + closestLandmarkDistance.ToString("F1") + " units away from you.";
                chatTextFieldController.AddUITextMessage(cheatString, player.steamID);
            }
        }

        if (commandString.Contains("treasure"))
        {
            // Counts treasure points within 9999 units of the player and reports the total to
            // chat.
            ComponentManager<ChatTextFieldController>.Value.AddUITextMessage("There are currently " + treasurePointManager.GetTreasurePointsInAreaTo(player.transform.position, 9999f).Count.ToString() + " treasurePoints", player.steamID);
        }
    }

    /// <summary>
    /// Reports whether the named quest is complete. It runs for any sender but posts the reply
    /// under the local player's ID, and it prints nothing when the quest name is unknown.
    /// </summary>
    private static void Quest(string[] entries, CSteamID p_steamID)
    {
        Quest questByName = QuestProgressTracker.GetQuestByName(entries[1]);
        if (questByName != null)
        {
            ChatTextFieldController chatTextFieldController = ComponentManager<ChatTextFieldController>.Value;
            if (player != null && chatTextFieldController != null)
            {
                string questState = "Quest '" + questByName.questType.ToString() + "' = " + questByName.isQuestComplete.ToString();
                chatTextFieldController.AddUITextMessage(questState, player.steamID);
            }
        }
    }

    /// <summary>
    /// Host-only. "raft unstuck" moves the raft's collision manager to the requesting player. "raft
    /// target &lt;distance&gt;" moves it so that it stops that distance short of the receiver's
    /// targeted radar dot. Both subcommands compare the second word exactly and case-sensitively.
    /// </summary>
    private static void Raft(string[] entries, CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        string commandString = entries[1];
        if (commandString.Equals("unstuck"))
        {
            // Looked up on first use and then reused by both subcommands.
            if (raftColliManager == null)
            {
                raftColliManager = raft.transform.parent.GetComponentInChildren<RaftCollisionManager>();
            }
            Network_Player networkPlayerFromID = network.GetPlayerFromID(p_steamID);
            if (networkPlayerFromID != null)
            {
                //teleport
                raftColliManager.transform.position = networkPlayerFromID.transform.position;
            }
            else
            {
                Debug.Log("Unable to find player with id in cheat");
            }
        }
        //moves raft to reciever dot.
        else if (commandString.Equals("target") && entries.Length >= 3)
        {
            Reciever reciever = FindObjectOfType<Reciever>();
            Vector3 target = Vector3.zero;
            bool success = false;
            if (reciever != null)
            {
                Reciever_Dot[] dots = reciever.GetRecieverRadarDots();
                // The loop does not break, so when several dots are targeted the last one in the
                // array wins.
                foreach (Reciever_Dot dot in dots)
                {
                    if (dot.targetedByReciever)
                    {
                        target = dot.chunkPoint.worldPosition;
                        success = true;
                    }
                }
            }

            if (success)
            {
                float dist = Vector3.Distance(raft.transform.position, target);

                // The stopping distance comes from the third word, which dispatch and the branch
                // test guarantee is present.
                float factor = float.Parse(entries[2]);

                // The direction is normalised before y is zeroed, so any height difference leaves
                // the horizontal vector shorter than one unit and shrinks the offset.
                Vector3 directionOfTarget = (target - raft.transform.position).normalized;
                directionOfTarget.y = 0f;

                if(raftColliManager == null)
                {
                    raftColliManager = raft.transform.parent.GetComponentInChildren<RaftCollisionManager>();
                }

                // With the raft at (0, 0, 0), the target at (100, 0, 0) and a distance of 20, the
                // direction is (1, 0, 0) and the new position is (80, 0, 0).
                raftColliManager.transform.position = target - directionOfTarget * factor;

                ChatManager.SendDebugChatMessage("Moving raft to reciever dot" + entries[2]);
            }
            else
            {
                ChatManager.SendDebugChatMessage("Unsable To: Move Raft no Rec target! ");
            }


        }
    }

    /// <summary>
    /// Host-only. Passes the second word to WeatherManager.SetWeather as the weather name. The
    /// second argument is false when the command is exactly three words and the third contains
    /// "lerp", and true otherwise.
    /// </summary>
    private static void Weather(string[] entries, CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        string commandString = entries[1];
        bool lerp = entries.Length == 3 && entries[2].Contains("lerp", StringComparison.OrdinalIgnoreCase);
        if (!commandString.IsNullOrEmpty())
        {
            weatherManager.SetWeather(commandString, !lerp);
        }
    }

    /// <summary>
    /// "unlock character [index] [all]" runs when the sender is the local player, or for any sender
    /// when the last word is "all". With "unlock character all" the third word fails to parse, the
    /// index stays -1 and every character is unlocked; with "unlock character 3 all" only index 3
    /// is unlocked.
    /// </summary>
    private static void Unlock(string[] entries, CSteamID p_steamID)
    {
        //only if you use it on yourself or with "all".
        bool local = IsSteamIDLocalPlayer(p_steamID);
        bool all = (entries.Length == 4 && entries[3] == "all") || (entries.Length == 3 && entries[2] == "all");
        if (entries[1].Contains("character", StringComparison.OrdinalIgnoreCase))
        {
            if (local || (local == false && all == true))
            {
                int amountLockIndex = GetAmountFromEntries(entries, -1);
                if (amountLockIndex != -1)
                {
                    SO_Character unlockCharacter = CharacterManager.GetCharacterFromIndex(amountLockIndex);
                    // A character is reported only when one exists at that index and the unlock
                    // call reports success.
                    if (unlockCharacter != null && CharacterManager.UnlockCharacterByIndex(amountLockIndex))
                    {
                        ChatManager.SendDebugChatMessage("Unlocked character: " + unlockCharacter.displayName);
                    }
                }
                else
                {
                    CharacterManager.UnlockAllCharacters();
                    ChatManager.SendDebugChatMessage("Unlocking all characters");
                }
            }
        }
    }

    /// <summary>
    /// Local-player only. "notebook all" unlocks every note; "notebook &lt;n&gt;" unlocks note n
    /// when n parses as a non-negative integer and the notebook exists.
    /// </summary>
    private static void Notebook(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        NoteBook noteBook = ComponentManager<NoteBook>.Value;
        string commandString = entries[1];
        if (commandString.Equals("all"))
        {
            noteBook.UnlockAllNotes();
            return;
        }

        if (int.TryParse(commandString, out int noteIndex) && noteIndex >= 0 && noteBook != null)
        {
            noteBook.UnlockSpecificNoteNetworked(noteIndex, true);
            ComponentManager<ChatTextFieldController>.Value.AddUITextMessage("Unlocked note: " + noteIndex, player.steamID);
        }
    }

    /// <summary>
    /// Local-player only. check logs all quest items and clear removes them. Any other word adds
    /// quest items for every QuestItemType whose name contains it, because the loop does not stop
    /// at the first match; each type gets the count from the third word, default 1.
    /// </summary>
    private static void QuestItem(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        if (string.IsNullOrEmpty(entries[1]))
        {
            return;
        }

        if (entries[1] == "check")
        {
            QuestItemManager.LogAllQuestItems();
            return;
        }
        else if (entries[1] == "clear")
        {
            QuestItemManager.ClearAllQuestItems();
            return;
        }
        //iterate the enum
        foreach (QuestItemType type in (QuestItemType[])Enum.GetValues(typeof(QuestItemType)))
        {
            if (type.ToString().Contains(entries[1], StringComparison.OrdinalIgnoreCase))
            {
                int amount = GetAmountFromEntries(entries, 1);
                ComponentManager<QuestItemManager>.Value.AddQuestItemsNetworked(true, new QuestItem(QuestItemManager.GetSOQuestItemFromType(type), amount));
            }
        }

    }

    /// <summary>
    /// Local-player only for all subcommands. starve zeroes, and feed refills, the hunger timer of
    /// every domestic animal in the scene, but only on the host. changematerial is handed to
    /// ChangeMaterial with the same words. Keywords here are matched case-sensitively.
    /// </summary>
    public static void Animals(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }
        AI_NetworkBehaviour_Domestic[] domestics = FindObjectsOfType<AI_NetworkBehaviour_Domestic>();
        string commandString = entries[1];
        if (commandString.Contains("starve") && Raft_Network.IsHost)
        {
            foreach (AI_NetworkBehaviour_Domestic domestic in domestics)
            {
                domestic.HungerTimer = 0;
            }
            Debug.Log("Cheat::Starving animals");
            return;
        }
        if (commandString.Contains("feed") && Raft_Network.IsHost)
        {
            foreach (AI_NetworkBehaviour_Domestic domestic in domestics)
            {
                // Feeding sets the timer to the current game mode's hungerGain value and puts each
                // animal into its move state.
                domestic.HungerTimer = GameModeValueManager.GetCurrentGameModeValue().domesticVariables.hungerGain;
                domestic.SetToMoveState();
            }
            Debug.Log("Cheat::Feeding animals");
            return;
        }
        if (commandString.Contains("changematerial"))
        {
            ChangeMaterial(entries, p_steamID);
        }

    }

    /// <summary>
    /// Local-player only; tunes the flight camera. The subcommand test is reversed: the keyword
    /// must contain the typed word, so abbreviations work and the first keyword in order wins.
    /// "acc" or "a" picks acceleration, "de" picks deacceleration, and an empty word from a doubled
    /// space also picks acceleration.
    /// </summary>
    private static void Camera(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }
        string commandString = entries[1];
        // The value defaults to 1 and stays 1 when the third word fails to parse; in that case the
        // exception is only logged.
        float amount = 1f;
        if (entries.Length >= 3 && !string.IsNullOrEmpty(entries[2]))
        {
            try
            {
                amount = float.Parse(entries[2]);
            }
            catch (Exception exception)
            {
                Debug.Log(exception);
            }
        }
        if ("acceleration".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            player.flightCamera.accelerationSpeed = amount;
            return;
        }
        if ("deacceleration".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            player.flightCamera.deAccelerationSpeed = amount;
            return;
        }
        if ("maxspeed".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            player.flightCamera.maxVelocity = amount;
            return;
        }
        if ("mouselerp".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            player.flightCamera.mouseLookScript.lerpSpeed = amount;
            return;
        }
        // target needs a third word. "null" clears the lock, a name locks onto the matching
        // player, and an unknown name also clears it. With no third word nothing happens, and
        // targetoffset is not tried because it sits in the else branch.
        if ("target".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            if (entries.Length >= 3)
            {
                if (entries[2] == "null")
                {
                    player.flightCamera.cameraLockTarget = null;
                    return;
                }
                // Uses the network's own name lookup, not the GetPlayerFromName helper at the end
                // of this class.
                Network_Player playerFromName = network.GetPlayerFromName(entries[2]);
                player.flightCamera.cameraLockTarget = (playerFromName != null) ? playerFromName.transform : null;
                return;
            }
        }
        else if ("targetoffset".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            // Reached only for words that are not substrings of "target", such as "offset" or
            // "targetoffset".
            player.flightCamera.cameraOffset = amount;
        }
    }

    /// <summary>
    /// Local-player only. Adds a fixed bundle of items chosen by the second word through the first
    /// matching branch of a long else-if chain. It then separately adds every blueprint when the
    /// word contains "blueprint", so one word can trigger both a bundle and the blueprints.
    /// </summary>
    private static void Kit(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        // Dispatch lets kit through with any word count, so a missing argument is caught here.
        if (entries.Length < 2)
        {
            return;
        }

        string commandString = entries[1];

        //treasure
        if (commandString.Contains("treasure", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Shovel", 1);
            player.Inventory.AddItem("MetalDetector", 1);
        }
        //painting_priverix
        else if ("painting_priverix".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            // This branch uses the reversed test, so any part of "painting_priverix" selects it.
            // "painting" therefore gives this set, and the tangaroa set below needs a word such as
            // "tangaroa" that is not part of this keyword.
            player.Inventory.AddItem("Placeable_Painting_Orla", 1);
            player.Inventory.AddItem("Placeable_Painting_Bram", 1);
            player.Inventory.AddItem("Placeable_Painting_Cato", 1);
            player.Inventory.AddItem("Placeable_Painting_Dagny", 1);
            player.Inventory.AddItem("Placeable_Painting_Evert", 1);
            player.Inventory.AddItem("Placeable_Painting_Fenna", 1);
            player.Inventory.AddItem("Placeable_Painting_Gorm", 1);
            player.Inventory.AddItem("Placeable_Painting_Hedda", 1);
        }
        //painting_tangaroa
        else if ("painting_tangaroa".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_Painting_Tangaroa_1", 1);
            player.Inventory.AddItem("Placeable_Painting_Tangaroa_2", 1);
            player.Inventory.AddItem("Placeable_Painting_Tangaroa_3", 1);
            player.Inventory.AddItem("Placeable_Painting_Tangaroa_4", 1);
            player.Inventory.AddItem("Placeable_Painting_Tangaroa_5", 1);
        }
        //paintbrush
        else if (commandString.Contains("paintbrush", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("PaintBrush", 1);
            player.Inventory.AddItem("Color_Red", 10000);
            player.Inventory.AddItem("Color_Yellow", 10000);
            player.Inventory.AddItem("Color_Blue", 10000);
            player.Inventory.AddItem("Color_Black", 10000);
            player.Inventory.AddItem("Color_White", 10000);
        }
        //resources
        else if (commandString.Contains("resources", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Scrap", 1000);
            player.Inventory.AddItem("Rope", 1000);
            player.Inventory.AddItem("Thatch", 1000);
            player.Inventory.AddItem("SeaVine", 1000);
            player.Inventory.AddItem("Stone", 1000);
            player.Inventory.AddItem("Plastic", 1000);
            player.Inventory.AddItem("Plank", 1000);
            player.Inventory.AddItem("MetalIngot", 1000);
            player.Inventory.AddItem("Nail", 1000);
        }
        //seedflower
        else if (commandString.Contains("seedflower", StringComparison.OrdinalIgnoreCase))
        {
            // seedflower is tested before flower and seed, because any word containing it also
            // contains both of those.
            player.Inventory.AddItem("Seed_Flower_Black", 1000);
            player.Inventory.AddItem("Seed_Flower_White", 1000);
            player.Inventory.AddItem("Seed_Flower_Yellow", 1000);
            player.Inventory.AddItem("Seed_Flower_Blue", 1000);
            player.Inventory.AddItem("Seed_Flower_Red", 1000);
        }
        //flower
        else if (commandString.Contains("flower", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_Flower_AloeVera", 100);
            player.Inventory.AddItem("Placeable_Flower_Monstera", 100);
            player.Inventory.AddItem("Placeable_Flower_Hibiscus", 100);
            player.Inventory.AddItem("Placeable_Flower_Cactus", 100);
            player.Inventory.AddItem("Placeable_Flower_Rose", 100);
            player.Inventory.AddItem("Placeable_Flower_Sunflower", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_1", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_2", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_3", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_4", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_5", 100);
            player.Inventory.AddItem("Placeable_TangaroaPlant_6", 100);
        }
        //seed
        else if (commandString.Contains("seed", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Seed_Banana", 500);
            player.Inventory.AddItem("Seed_Strawberry", 500);
            player.Inventory.AddItem("Seed_Birch", 500);
            player.Inventory.AddItem("Seed_Pine", 500);
            player.Inventory.AddItem("Seed_Palm", 500);
            player.Inventory.AddItem("Seed_Mango", 500);
            player.Inventory.AddItem("Seed_Watermelon", 500);
            player.Inventory.AddItem("Seed_Pineapple", 500);
        }
        //armor
        else if (commandString.Contains("armor", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Equipment_LeatherChest", 1);
            player.Inventory.AddItem("Equipment_LeatherHelmet", 1);
            player.Inventory.AddItem("Equipment_LeatherLegs", 1);
            player.Inventory.AddItem("Backpack", 1);
        }
        //tiki
        else if (commandString.Contains("tiki", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_TikiPole_Feet", 1);
            player.Inventory.AddItem("Placeable_TikiPole_Mid_1", 1);
            player.Inventory.AddItem("Placeable_TikiPole_Mid_2", 1);
            player.Inventory.AddItem("Placeable_TikiPole_Top", 1);
            player.Inventory.AddItem("Placeable_TikiPole_Complete", 1);
        }
        //radio
        else if (commandString.Contains("radio", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_Radio", 1);
            player.Inventory.AddItem("Cassette_EDM", 1);
            player.Inventory.AddItem("Cassette_Pop", 1);
            player.Inventory.AddItem("Cassette_Rock", 1);
            player.Inventory.AddItem("Cassette_Classical", 1);
            player.Inventory.AddItem("Cassette_Elevator", 1);
        }
        //cassette
        else if (commandString.Contains("cassette", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Cassette_EDM", 1);
            player.Inventory.AddItem("Cassette_Pop", 1);
            player.Inventory.AddItem("Cassette_Rock", 1);
            player.Inventory.AddItem("Cassette_Classical", 1);
            player.Inventory.AddItem("Cassette_Elevator", 1);
        }
        //hat
        else if (commandString.Contains("hat", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Hat_Captain", 1);
            player.Inventory.AddItem("Hat_Construction", 1);
            player.Inventory.AddItem("Hat_Tiki", 1);
            player.Inventory.AddItem("Hat_Mayor", 1);
            player.Inventory.AddItem("Hat_Pilot", 1);
            player.Inventory.AddItem("Hat_Chef", 1);
            player.Inventory.AddItem("Hat_Glasses_Disguise", 1);
            player.Inventory.AddItem("Hat_Glasses_Aviator", 1);
            player.Inventory.AddItem("Hat_Sailor", 1);
            player.Inventory.AddItem("Hat_Fishing", 1);
            player.Inventory.AddItem("Hat_Diving", 1);
            player.Inventory.AddItem("Hat_Pirate", 1);
            player.Inventory.AddItem("HeadLight", 1);
            player.Inventory.AddItem("HeadLight_Advanced", 1);
            player.Inventory.AddItem("Equipment_LeatherHelmet", 1);
        }
        //head
        else if (commandString.Contains("head", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Head_Shark", 1);
            player.Inventory.AddItem("Head_Boar", 1);
            player.Inventory.AddItem("Head_Bear", 1);
            player.Inventory.AddItem("Head_MamaBear", 1);
            player.Inventory.AddItem("Head_PolarBear", 1);
            player.Inventory.AddItem("Head_PoisonPuffer", 1);
            player.Inventory.AddItem("Head_Screecher", 1);
            player.Inventory.AddItem("Head_Screecher_Caravan", 1);
            player.Inventory.AddItem("Head_AnglerFish", 1);
            player.Inventory.AddItem("Head_Hyena", 1);
            player.Inventory.AddItem("Head_HyenaBoss", 1);
        }
        //utopia
        else if (commandString.Contains("utopia", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_Utopia_Bottle", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_1", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_2", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_3", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_4", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_5", 5);
            player.Inventory.AddItem("Placeable_Utopia_DanglyDecoration_6", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_1", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_2", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_3", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_4", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_5", 5);
            player.Inventory.AddItem("Placeable_Utopia_Herb_6", 5);
            player.Inventory.AddItem("Placeable_Utopia_LightBottleWhite", 5);
            player.Inventory.AddItem("Placeable_Utopia_LightBottleYellow", 5);
            player.Inventory.AddItem("Placeable_Utopia_Plant_1", 5);
            player.Inventory.AddItem("Placeable_Utopia_Plant_2", 5);
            player.Inventory.AddItem("Placeable_Utopia_Plant_3", 5);
        }
        //temperance
        else if (commandString.Contains("temperance", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Placeable_Temperance_Painting_1", 5);
            player.Inventory.AddItem("Placeable_Temperance_Painting_2", 5);
            player.Inventory.AddItem("Placeable_Temperance_Painting_3", 5);
            player.Inventory.AddItem("Placeable_Temperance_Plant_1", 5);
            player.Inventory.AddItem("Placeable_Temperance_Plant_2", 5);
            player.Inventory.AddItem("Placeable_Temperance_Plant_3", 5);
            player.Inventory.AddItem("Placeable_Temperance_Rug_1", 5);
            player.Inventory.AddItem("Placeable_Temperance_Rug_2", 5);
            player.Inventory.AddItem("Placeable_Temperance_Mug", 5);
            player.Inventory.AddItem("Placeable_Temperance_Cutlery", 5);
        }
        //recipe
        else if (commandString.Contains("recipebowl", StringComparison.OrdinalIgnoreCase))
        {
            //to add every recipe
            SO_CookingTable_Recipe[] allRecipes = Resources.LoadAll<SO_CookingTable_Recipe>("SO_CookingRecipes");
            // recipebowl gives one of each valid recipe's result item, loaded from the
            // SO_CookingRecipes resources.
            foreach (SO_CookingTable_Recipe recipe in allRecipes)
            {
                if (recipe.IsValid)
                {
                    player.Inventory.AddItem(recipe.Result.UniqueName, 1);
                }
            }
        }
        else if (commandString.Contains("recipepaper", StringComparison.OrdinalIgnoreCase))
        {
            //to add every recipe
            SO_CookingTable_Recipe[] allRecipes = Resources.LoadAll<SO_CookingTable_Recipe>("SO_CookingRecipes");
            foreach (SO_CookingTable_Recipe recipe in allRecipes)
            {
                if (recipe.IsValid)
                {
                    // Builds an item name from the last underscore-separated part of the recipe
                    // asset's name, so an asset named X_Y_Z yields "Placeable_Recipe_Z".
                    player.Inventory.AddItem("Placeable_Recipe_" + recipe.name.Split('_').Last(), 1);
                }
            }
        }
        //foodraw
        else if (commandString.Contains("foodraw", StringComparison.OrdinalIgnoreCase))
        {
            // These kits look items up by numeric index in the item list and add five of each.
            player.Inventory.AddItem(ItemManager.GetItemByIndex(15).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(129).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(98).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(289).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(131).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(16).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(132).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(17).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(130).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(18).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(138).UniqueName, 5);
        }
        //foodcooked
        else if (commandString.Contains("foodcooked", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem(ItemManager.GetItemByIndex(11).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(135).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(99).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(288).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(136).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(12).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(134).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(13).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(133).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(14).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(137).UniqueName, 5);
        }
        //buff
        else if (commandString.Contains("buff", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem(ItemManager.GetItemByIndex(534).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(509).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(508).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(504).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(533).UniqueName, 5);
        }
        //battery
        else if (commandString.Contains("battery", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem(ItemManager.GetItemByIndex(176).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(535).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(293).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(259).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(322).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(173).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(366).UniqueName, 5);
        }
        //playtest
        else if (commandString.Contains("playtest", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem("Arrow_Metal", 40);
            player.Inventory.AddItem("Bow", 1);
            player.Inventory.AddItem("Machete", 1);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(14).UniqueName, 20);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(630).UniqueName, 1);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(630).UniqueName, 1);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(534).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(509).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(508).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(504).UniqueName, 5);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(533).UniqueName, 5);
            player.Inventory.AddItemAndEquip("HeadLight");
            player.Inventory.AddItemAndEquip("Equipment_LeatherChest");
            player.Inventory.AddItemAndEquip("Equipment_LeatherLegs");
            player.Inventory.AddItemAndEquip("Equipment_LeatherHelmet");
        }
        //fishing
        else if (commandString.Contains("fishing", StringComparison.OrdinalIgnoreCase))
        {
            player.Inventory.AddItem(ItemManager.GetItemByIndex(579).UniqueName, 20);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(580).UniqueName, 20);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(581).UniqueName, 20);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(33).UniqueName, 1);
            player.Inventory.AddItem(ItemManager.GetItemByIndex(169).UniqueName, 1);
        }
        //trophyfish
        else if (commandString.Contains("trophyfish", StringComparison.OrdinalIgnoreCase))
        {
            // Indices 567 to 578 inclusive, which is twelve items at five each.
            for (int i = 567; i <= 578; i++)
            {
                player.Inventory.AddItem(ItemManager.GetItemByIndex(i).UniqueName, 5);
            }
        }

        // A separate if, not part of the chain above. Every item whose recipe settings mark it as
        // a blueprint is added once.
        if (commandString.Contains("blueprint", StringComparison.OrdinalIgnoreCase))
        {
            //give every blueprint
            List<Item_Base> allItems = ItemManager.GetAllItems();
            for (int i = 0; i < allItems.Count; i++)
            {
                if (allItems[i].settings_recipe.IsBlueprint)
                {
                    player.Inventory.AddItem(allItems[i].UniqueName, 1);
                }
            }
        }
    }

    /// <summary>
    /// Local-player only. Stores the player's current world position in markLocation for a later
    /// recall.
    /// </summary>
    private static void Mark(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        markLocation = player.transform.position;
        ChatManager.SendDebugChatMessage("'Marking' Position : " + markLocation);
    }

    /// <summary>
    /// Local-player only. Sets the transform directly, without the reparenting and controller
    /// switch that Teleport performs, and goes to the origin if mark never ran.
    /// </summary>
    private static void Recall(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        player.transform.position = markLocation;
        ChatManager.SendDebugChatMessage("'Recalling to' Position : " + markLocation);
    }

    /// <summary>
    /// Host-only. Starts every world event whose type name contains the second word, not just the
    /// first match. Because forceStart is fixed to true, the startable check never blocks a start:
    /// each start restriction is evaluated without its return value being used, and the event
    /// starts unless it is already active.
    /// </summary>
    private static void WorldEvent(string[] entries, CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        //iterate the enum
        foreach (SO_WorldEvent.WorldEventType type in Enum.GetValues(typeof(SO_WorldEvent.WorldEventType)))
        {
            if (type.ToString().Contains(entries[1], StringComparison.OrdinalIgnoreCase))
            {
                // GetWorldEventFromType is called on the class; the manager instance is needed
                // only to start the event.
                WorldEventManager worldEventManager = ComponentManager<WorldEventManager>.Value;
                WorldEvent worldEventFromType = WorldEventManager.GetWorldEventFromType(type);

                bool forceStart = true;

                //check if event restrcitions are met before we start it regularly.
                if (worldEventFromType.eventData.IsEventStartable() || forceStart == true)
                {
                    //if we want to override the restrictions, but log if any are restricting it.
                    if (forceStart)
                    {
                        foreach (Restriction restriction in worldEventFromType.eventData.eventStartRestrictions)
                        {
                            restriction.IsRestricted(worldEventFromType);
                        }
                    }

                    if (worldEventFromType.isActive)
                    {
                        ChatManager.SendDebugChatMessage("event via cheat is already active!: " + worldEventFromType.eventData.worldEventType + " Forcing: " + forceStart);
                    }
                    else
                    {
                        worldEventManager.StartEvent(worldEventFromType);
                        ChatManager.SendDebugChatMessage("Starting event via cheat: " + worldEventFromType.eventData.worldEventType + " Forcing: " + forceStart);
                    }
                }
                else
                {
                    ChatManager.SendDebugChatMessage("Unable to start event " + worldEventFromType.eventData.worldEventType + " was restricted");
                }
            }
        }
    }


    /// <summary>
    /// Local-player only. Casts from the cursor up to 15 units against the Ragdoll layer, follows a
    /// Network_Entity_Redirect to its entity and changes that entity's RareMaterial. The third word
    /// selects the material index when it parses as an unsigned integer; otherwise a random rare
    /// material is used. The change is then sent over the network.
    /// </summary>
    public static void ChangeMaterial(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        // 1 << layer turns the layer number into the single-bit mask the raycast expects.
        if (Helper.HitAtCursor(out var hit, 15f, 1 << LayerMask.NameToLayer("Ragdoll")))
        {
            Network_Entity entity;
            Network_Entity_Redirect redirect = hit.collider.transform.GetComponentInParent<Network_Entity_Redirect>();
            if (redirect != null)
            {
                entity = redirect.entity;
                if (entity != null)
                {
                    //hit
                    RareMaterial rareComponent = entity.GetComponentInChildren<RareMaterial>();

                    //check for specific material
                    if (entries.Length > 2 && entries[2] != string.Empty)
                    {
                        //if we are passed a meaningful uint
                        if (uint.TryParse(entries[2], out uint index))
                        {
                            rareComponent.AssignSpecificMaterial(index);
                        }
                        else //try anyway, will just default to a random index after failing to parse the indexNumber properly with the entry
                        {
                            rareComponent.AssignRandomRareMaterial();
                        }
                    }
                    else
                    {
                        rareComponent.AssignRandomRareMaterial();
                    }

                    // The host broadcasts the change to all other peers, while a client sends it
                    // to the host only. Both messages identify the animal by its
                    // AI_NetworkBehaviour object index.
                    if (Raft_Network.IsHost)
                    {
                        network.RPC(new Message_RareMaterial(Messages.RareMaterial, network.NetworkIDManager, entity.gameObject.GetComponent<AI_NetworkBehaviour>().ObjectIndex, rareComponent), Target.Other, EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
                    }
                    else
                    {
                        network.SendP2P(network.HostID, new Message_RareMaterial(Messages.RareMaterial, network.NetworkIDManager, entity.gameObject.GetComponent<AI_NetworkBehaviour>().ObjectIndex, rareComponent), EP2PSend.k_EP2PSendReliable, NetworkChannel.Channel_Game);
                    }
                }
            }
        }
        else
        {
            ChatManager.LocalDebugChatMessage("Unable to find valid target to change material on, are you aiming at one?");
        }
    }


    /// <summary>
    /// Host-only. Stops every world event whose type name contains the second word, with no check
    /// that the event is active first.
    /// </summary>
    private static void WorldEventStop(string[] entries, CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        //iterate the enum
        foreach (SO_WorldEvent.WorldEventType type in Enum.GetValues(typeof(SO_WorldEvent.WorldEventType)))
        {
            if (type.ToString().Contains(entries[1], StringComparison.OrdinalIgnoreCase))
            {
                WorldEventManager worldEventManager = ComponentManager<WorldEventManager>.Value;
                WorldEvent worldEventFromType = WorldEventManager.GetWorldEventFromType(type);
                ChatManager.SendDebugChatMessage("Stopping event via cheat:" + worldEventFromType.eventData.worldEventType);
                worldEventManager.StopEvent(worldEventFromType);
            }
        }
    }

    /// <summary>
    /// Local-player only. A word containing "true" equips the suit and one containing "false"
    /// removes it. "true" is tested first, and any other word does nothing.
    /// </summary>
    private static void HandleHazmatSuit(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        if (entries[1].Contains("true", StringComparison.OrdinalIgnoreCase))
        {
            player.HazmatSuit.EquipNetworked();
        }
        else if (entries[1].Contains("false", StringComparison.OrdinalIgnoreCase))
        {
            player.HazmatSuit.UnEquipNetworked();
        }
    }

    /// <summary>
    /// Local-player only. Each call flips UseOldWater and echoes the new value to chat.
    /// </summary>
    private static void HandleOldWater(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        UseOldWater = !UseOldWater;

        ChatManager.SendDebugChatMessage(string.Format("UseOldWater = {0}", UseOldWater));
    }

    /// <summary>
    /// Local-player only. Walks every placed block, and for each one that holds a honk-horn
    /// placeable it presses the block's networked button through ButtonPress_Fake, so every horn on
    /// the build is triggered by one command.
    /// </summary>
    private static void Honk(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        List<Block> allCurrentBlocks = BlockCreator.GetPlacedBlocks();
        for (int i = 0; i < allCurrentBlocks.Count; i++)
        {
            if (allCurrentBlocks[i] != null)
            {
                // Null entries in the placed-block list are skipped before any component lookup.
                if (allCurrentBlocks[i].GetComponentInChildren<Placeable_Interactable_HonkHorn>() != null)
                {
                    InteractableButton_Networked_Placeable button = allCurrentBlocks[i].GetComponentInChildren<InteractableButton_Networked_Placeable>();
                    if (button != null)
                    {
                        button.ButtonPress_Fake();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Wraps the placed-block list so Build can pass it to IsBlockAtLocalPosition by ref.
    /// </summary>
    private struct PlacedBlockSet
    {
        public List<Block> placedBlocks;
    }

    /// <summary>
    /// Returns true when any non-null placed block's local position lies within 0.05 units of
    /// localPosition. It compares local positions, matching the raft-relative grid that Build lays
    /// out.
    /// </summary>
    private static bool IsBlockAtLocalPosition(Vector3 localPosition, ref PlacedBlockSet blockSet)
    {
        for (int i = 0; i < blockSet.placedBlocks.Count; i++)
        {
            if (blockSet.placedBlocks[i] != null && Vector3.Distance(blockSet.placedBlocks[i].transform.localPosition, localPosition) < 0.05f)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Local-player only. Removes every placed block whose world position lies within the radius of
    /// the local player's feet; "DestroyBlock 5" clears blocks up to 5 units away.
    /// </summary>
    private static void DestroyBlocks(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }
        if (entries.Length < 2 || entries[1] == string.Empty)
        {
            return;
        }

        // The local player is taken directly rather than looked up from the sender, since only the
        // local player gets past the check above.
        Network_Player networkPlayerFromID = ComponentManager<Network_Player>.Value;

        //iterate existing and destroy blocks
        List<Block> allCurrentBlocks = BlockCreator.GetPlacedBlocks();

        // uint parsing rejects negative and non-numeric text, which falls back to a radius of 1;
        // "-3" therefore acts as 1.
        uint radius = uint.TryParse(entries[1], out uint parsedRadius) ? parsedRadius : 1;
        
        for (int i = 0; i < allCurrentBlocks.Count; i++)
        {
            if (allCurrentBlocks[i] == null)
            {
                continue;
            }

            // Distance is measured in world space from the player's feet, not on the raft's local
            // grid.
            float distanceFromPlayer = Vector3.Distance(networkPlayerFromID.FeetPosition, allCurrentBlocks[i].transform.position);

            // The comparison is inclusive, so a block exactly radius units away is also removed.
            if (distanceFromPlayer <= radius)
            {
                BlockCreator.RemoveBlock(allCurrentBlocks[i], networkPlayerFromID);
            }
        }
    }

    /// <summary>
    /// Local-player only. Enables or disables the raft's BlockCollisionConsolidator for words
    /// containing "true" or "false". The chat confirmation appears only when the state actually
    /// changes.
    /// </summary>
    private static void HandleBakingBlocks(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        BlockCollisionConsolidator consolidator = ComponentManager<Raft>.Value.blockCollisionConsolidator;
        if (entries[1].Contains("true", StringComparison.OrdinalIgnoreCase))
        {
            if (consolidator.enabled == false)
            {
                consolidator.enabled = true;

                ChatManager.SendDebugChatMessage("Using meshcollider = true");
            }
        }
        else if (entries[1].Contains("false", StringComparison.OrdinalIgnoreCase))
        {
            if (consolidator.enabled == true)
            {
                consolidator.enabled = false;
                ChatManager.SendDebugChatMessage("Using meshcollider = false");
            }
        }
    }

    /// <summary>
    /// Local-player only. worldevent lists the active events separated by " / ". Otherwise, a word
    /// that is part of "gametime", such as "time", prints the time played to one decimal place.
    /// </summary>
    private static void PrintCheat(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        if (entries[1].Contains("worldevent", StringComparison.OrdinalIgnoreCase))
        {
            string str = "Active Events Are: ";
            foreach (WorldEvent worldEvent in WorldEventManager.worldEvents)
            {
                if (worldEvent.isActive)
                    str += worldEvent.eventData.worldEventType.ToString() + " / ";
            }

            ChatManager.SendDebugChatMessage(str);
        }
        else if ("gametime".Contains(entries[1], StringComparison.OrdinalIgnoreCase))
        {
            ChatManager.SendDebugChatMessage("GameTime = " + GameManager.TimePlayed.ToString("F1"));

        }

    }

    /// <summary>
    /// Local-player only. pickup collects items around the player, motorweight prints motor
    /// strength, foundation weight and anchor count, and interact triggers the quest interactable
    /// under the cursor. pickup and motorweight need the word to contain the keyword; interact uses
    /// the reversed test, so "int" works.
    /// </summary>
    private static void Simulate(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        string commandString = entries[1];
        if (commandString.Contains("pickup") && entries.Length >= 3)
        {
            float radius = float.Parse(entries[2]);
            // Sweeps a sphere of the given radius from the player straight up with unlimited
            // distance, so it collects item-layer colliders, triggers included, around and above
            // the player.
            RaycastHit[] hits = Physics.SphereCastAll(player.transform.position, radius, Vector3.up, float.PositiveInfinity, LayerMasks.MASK_Item, QueryTriggerInteraction.Collide);
            foreach (RaycastHit hit in hits)
            {
                // Hits without a PickupItem on the hit object are skipped; each item found is
                // passed to the player's pickup script.
                PickupItem pickupItem = hit.transform.gameObject.GetComponent<PickupItem>();
                if (pickupItem != null)
                {
                    player.PickupScript.PickupItemByType(pickupItem, true);
                }
            }
            return;
        }
        if (commandString.Contains("motorweight"))
        {
            ChatManager.SendDebugChatMessage("MotorStenght : " + RaftVelocityManager.motorStrength + " Raft Weight : " + RaftWeightManager.FoundationWeight + "Raft Anchors :" + raft.AnchorCount);
            return;
        }
        if ("interact".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            // Searches up to 1000 units for an interactable, trigger colliders included, then
            // looks for a QuestInteractable beneath it.
            RaycastInteractable raycastInteractable = Helper.FindInteractable(1000f, QueryTriggerInteraction.Collide);
            if (raycastInteractable != null)
            {
                QuestInteractable questInteractable = raycastInteractable.GetComponentInChildren<QuestInteractable>();
                if (questInteractable != null)
                {
                    // Any part of "force" in the third word, even "f", forces the interaction.
                    bool forceInteract = entries.Length >= 3 && "force".Contains(entries[2], StringComparison.OrdinalIgnoreCase);
                    questInteractable.SendOnInteractNetwork(player, forceInteract);
                    if (forceInteract)
                    {
                        ChatManager.SendDebugChatMessage("Forced interaction with: " + questInteractable.name);
                        return;
                    }
                    ChatManager.SendDebugChatMessage("Interacted with: " + questInteractable.name);
                }
            }
            return;
        }
    }

    /// <summary>
    /// Local-player only. With no second word it toggles ForceReflectionsOff, and "on" or "off" set
    /// it. follow places the reflection sphere 1 unit ahead of the player and switches its parent;
    /// sphere toggles the sphere's active state.
    /// </summary>
    private static void Reflections(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        string commandString = string.Empty;
        if (entries.Length >= 2)
        {
            commandString = entries[1];
        }

        // Looked up including inactive children; follow and sphere do nothing when no updater is
        // found.
        ReflectionProbeUpdater probeUpdater = player.GetComponentInChildren<ReflectionProbeUpdater>(true);
        if (commandString == string.Empty)
        {
            ForceReflectionsOff = !ForceReflectionsOff;
            ChatManager.LocalDebugChatMessage("Reflections = " + (ForceReflectionsOff ? "Off" : "On"));
            return;
        }
        // on is tested before off. off and follow do not contain "on", so they still reach their
        // own branches.
        if (commandString.Contains("on", StringComparison.OrdinalIgnoreCase))
        {
            ForceReflectionsOff = false;
            ChatManager.LocalDebugChatMessage("Reflections = On");
            return;
        }
        if (commandString.Contains("off", StringComparison.OrdinalIgnoreCase))
        {
            ForceReflectionsOff = true;
            ChatManager.LocalDebugChatMessage("Reflections = Off");
            return;
        }
        if (commandString.Contains("follow", StringComparison.OrdinalIgnoreCase))
        {
            if (probeUpdater != null)
            {
                probeUpdater.reflectionSphere.transform.position = player.transform.position + player.transform.forward;
                // Parenting under the probe updater counts as follow on; otherwise the sphere is
                // left under the player's parent. Each follow call flips between the two.
                if (probeUpdater.reflectionSphere.transform.parent == probeUpdater.transform)
                {
                    probeUpdater.reflectionSphere.transform.SetParentSafe(player.transform.parent);
                }
                else
                {
                    probeUpdater.reflectionSphere.transform.SetParentSafe(probeUpdater.transform);
                }
                ChatManager.LocalDebugChatMessage("Reflection sphere follow = " + ((probeUpdater.reflectionSphere.transform.parent == probeUpdater.transform) ? "On" : "Off"));
                return;
            }
        }
        else if ("sphere".Contains(commandString, StringComparison.OrdinalIgnoreCase) && probeUpdater != null)
        {
            // The reversed test means "s" or "sph" picks this branch. When turned on, the sphere
            // is placed 1 unit ahead of the player and reattached to the probe updater.
            probeUpdater.reflectionSphere.gameObject.SetActiveSafe(!probeUpdater.reflectionSphere.gameObject.activeSelf);
            if (probeUpdater.reflectionSphere.gameObject.activeSelf)
            {
                probeUpdater.reflectionSphere.transform.position = player.transform.position + player.transform.forward;
                probeUpdater.reflectionSphere.transform.SetParentSafe(probeUpdater.transform);
            }
            ChatManager.LocalDebugChatMessage("Reflection sphere = " + (probeUpdater.reflectionSphere.gameObject.activeSelf ? "On" : "Off"));
        }
    }

    /// <summary>
    /// Local-player only. Toggles the player's environment point light whatever the second word is.
    /// </summary>
    private static void EnvironmentLight(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        string commandString = string.Empty;
        if (entries.Length >= 2)
        {
            commandString = entries[1];
        }

        PlayerEnvironmentLightManager lightManager = player.GetComponentInChildren<PlayerEnvironmentLightManager>(true);

        lightManager.pointLight.gameObject.SetActiveSafe(!lightManager.pointLight.gameObject.activeSelf);
        ChatManager.LocalDebugChatMessage("Environment light = " + (lightManager.pointLight.gameObject.activeSelf ? "On" : "Off"));

    }

    /// <summary>
    /// Any sender can flip ForceRecieverToggle with a second word containing "force"; other words
    /// do nothing.
    /// </summary>
    private static void Reciever(string[] entries, CSteamID p_steamID)
    {
        if (entries[1].Contains("force"))
        {
            ForceRecieverToggle = !ForceRecieverToggle;
            ChatManager.LocalDebugChatMessage("Setting Reciever Mode-Forced:" + ForceRecieverToggle.ToString());
        }
    }


    /// <summary>
    /// Reverts cheat effects. Subcommands use the reversed test, so abbreviations work and are
    /// tried in this order: achievements, interactables, characters, buff, timescale; "a" picks
    /// achievements for the local player. Only characters may run for another sender, and only with
    /// a trailing "all", mirroring Unlock.
    /// </summary>
    private static void Reset(string[] entries, CSteamID p_steamID)
    {
        bool isLocal = IsSteamIDLocalPlayer(p_steamID);
        bool isAll = (entries.Length == 4 && entries[3] == "all") || (entries.Length == 3 && entries[2] == "all");

        string commandString = entries[1];
        if (isLocal && "achievements".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            AchievementHandler.ResetAchievements();
            ChatManager.LocalDebugChatMessage("Achievements has been reset");
            return;
        }
        if (isLocal && "interactables".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            // FindObjectsOfType returns only active objects, so inactive QuestEventBase instances
            // are not reset.
            foreach (QuestEventBase questEventBase in FindObjectsOfType<QuestEventBase>())
            {
                questEventBase.ResetFromCheat();
            }
            ChatManager.SendDebugChatMessage("Resetting interactables");
            return;
        }
        if ("characters".Contains(commandString, StringComparison.OrdinalIgnoreCase))
        {
            if (isLocal || (isLocal == false && isAll == true))
            {
                // "reset characters all" leaves the index at -1 and resets every character, while
                // "reset characters 2" resets only index 2.
                int amountLockIndex = GetAmountFromEntries(entries, -1);
                if (amountLockIndex != -1)
                {
                    SO_Character unlockCharacter = CharacterManager.GetCharacterFromIndex(amountLockIndex);
                    if (unlockCharacter != null && CharacterManager.ResetCharacterUnlock(amountLockIndex))
                    {
                        ChatManager.SendDebugChatMessage("Reseting character: " + unlockCharacter.displayName);
                    }
                }
                else
                {
                    CharacterManager.ResetAllCharacterUnlocks();
                    ChatManager.SendDebugChatMessage("Resetting all character unlocks");
                }
                return;
            }
        }
        if ("buff".Contains(commandString, StringComparison.OrdinalIgnoreCase) && isLocal)
        {
            // Clearing buffs here also removes the hazmat suit.
            player.Stats.buffManager.ClearBuffs();
            player.HazmatSuit.UnEquipNetworked();
            ChatManager.SendDebugChatMessage("Removing all buffs");
            return;
        }
        if ("timescale".Contains(commandString, StringComparison.OrdinalIgnoreCase) && isLocal)
        {
            Cheat.SetTargetTimeScale(1f);
            ChatManager.SendDebugChatMessage(string.Format("Target timescale = {0}", TargetTimeScale));
        }
    }

    /// <summary>
    /// Deals 9999 damage through Network_Host to every Network_Entity in the scene, using each
    /// entity's own position as the hit point and Vector3.up as the direction. It has no sender or
    /// host check.
    /// </summary>
    private static void Nuke()
    {
        Network_Entity[] entities = FindObjectsOfType<Network_Entity>();
        if (entities.Length != 0)
        {
            foreach (Network_Entity entity in entities)
            {
                ComponentManager<Network_Host>.Value.DamageEntity(entity, entity.transform, 9999f, entity.transform.position, Vector3.up, EntityType.Player);
            }
        }
    }

    /// <summary>
    /// Chooses a destination from the second word. raft goes to the respawn bed, treasure jumps 3
    /// units above the nearest treasure point, and any other two-word command tries a player name
    /// and then an ObjectOfInterestType. With three words it moves the first named player to the
    /// second. The raft, treasure and name forms require the local player; the three-word form does
    /// not.
    /// </summary>
    private static void Teleport(string[] entries, CSteamID p_steamID)
    {
        string entityName = entries[1];
        Vector3 targetPosition = Vector3.zero;
        bool isOnRaft = false;

        //teleport to the raft's respawn bed
        if (IsSteamIDLocalPlayer(p_steamID) && entityName.Contains("raft", StringComparison.OrdinalIgnoreCase))
        {
            GameObject respawnBed = GameObject.FindWithTag("RespawnPointBed");
            if (respawnBed != null)
            {
                targetPosition = respawnBed.transform.position;
                isOnRaft = true;
            }
        }
        //selection has no teleport target
        else if (IsSteamIDLocalPlayer(p_steamID) && entityName.Contains("selection", StringComparison.OrdinalIgnoreCase))
        {
        }
        //teleport to closest treasure point from function
        else if (IsSteamIDLocalPlayer(p_steamID) && entityName.Contains("treasure", StringComparison.OrdinalIgnoreCase))
        {
            float distanceTreasure;
            TreasurePoint closestTp = treasurePointManager.GetClosestTreasurePointTo(player.FeetPosition, 9999f, false, true, out distanceTreasure);

            ChatTextFieldController chatTextFieldController = ComponentManager<ChatTextFieldController>.Value;
            if (closestTp != null)
            {
                // Moves the player directly, without the reparenting and controller switch at the
                // end; the final block is skipped because targetPosition stays zero.
                player.transform.position = closestTp.transform.position + Vector3.up * 3f;
                chatTextFieldController.AddUITextMessage("Teleporting to closest treasure", p_steamID);
            }
            else
            {
                chatTextFieldController.AddUITextMessage("Unable To find treasurePoint via cheat", p_steamID);
            }
        }
        //tp to player
        else if (IsSteamIDLocalPlayer(p_steamID) && entries.Length == 2)
        {
            // Only remote users are searched, by partial name. With no match, the word is tried
            // against ObjectOfInterestType names, and the first matching type ends the search even
            // if its object is missing.
            Network_Player playerFromName = GetPlayerFromName(entityName);
            if (playerFromName != null)
            {
                targetPosition = playerFromName.transform.position;
                isOnRaft = playerFromName.transform.ParentedToRaft();
            }
            else
            {
                foreach (ObjectOfInterestType type in Enum.GetValues(typeof(ObjectOfInterestType)))
                {
                    if (type.ToString().Contains(entityName, StringComparison.OrdinalIgnoreCase))
                    {
                        Transform objectOfInterest = ObjectManager.GetObjectOfInterest(type);
                        if (objectOfInterest != null)
                        {
                            // An inactive object is reported and leaves the target at zero, so no
                            // teleport follows.
                            if (objectOfInterest.gameObject.activeInHierarchy)
                            {
                                targetPosition = objectOfInterest.position;
                            }
                            else
                            {
                                ChatManager.SendDebugChatMessage("Location " + type.ToString() + " is not active in hierarchy");
                            }
                        }
                        break;
                    }
                }
            }
        }
        //player to player
        else if (entries.Length == 3)
        {
            string playerToTeleportName = entries[2];
            Network_Player networkPlayerNameFrom = GetPlayerFromName(entityName);
            Network_Player networkPlayerNameTo = GetPlayerFromName(playerToTeleportName);
            if (networkPlayerNameFrom != null && networkPlayerNameTo != null)
            {
                // The moving player is reparented to the locked pivot if it is currently on the
                // raft and detached otherwise; this depends on the mover's own state, not the
                // destination's. The ground controller is set before the move.
                networkPlayerNameFrom.transform.SetParentSafe(networkPlayerNameFrom.transform.ParentedToRaft() ? GameManager.Singleton.lockedPivot : null);
                networkPlayerNameFrom.PersonController.SwitchControllerType(ControllerType.Ground);
                networkPlayerNameFrom.transform.position = networkPlayerNameTo.transform.position;
            }
            return;
        }
        //I assume someone is doing teleporting
        if (targetPosition != Vector3.zero)
        {
            // Vector3.zero doubles as "no destination", so the move runs only when a branch set a
            // target. The player is parented to the locked pivot when the destination counts as on
            // the raft, and detached otherwise.
            player.transform.SetParentSafe(isOnRaft ? GameManager.Singleton.lockedPivot : null);
            player.PersonController.SwitchControllerType(ControllerType.Ground);
            player.transform.position = targetPosition;
        }
    }

    /// <summary>
    /// Local-player only. Sets the block under the cursor, within use distance, to amount times its
    /// max health truncated to int, then syncs the health over the network; "set blockhealth 0.5"
    /// on a 100-health block gives 50.
    /// </summary>
    private static void SetBlockHealth(float amount, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        if (Helper.HitAtCursor(out var hit, Player.UseDistance, LayerMasks.MASK_Block))
        {
            Block block = hit.transform.GetComponentInParent<Block>();
            if (block != null)
            {
                block.SetHealth((int)(block.MaxHealth * amount));
                BlockCreator.UpdateHealthNetwork(block);
            }
        }
    }

    /// <summary>
    /// Local-player only. Fills the cooking table under the cursor with the ingredients of the
    /// first valid recipe, of that table's type, whose result name contains the second word.
    /// Ingredients go into slots in order, one item per slot, replacing whatever a slot held.
    /// </summary>
    private static void CookingTable(string[] entries, CSteamID p_steamID)
    {
        if (IsSteamIDLocalPlayer(p_steamID) == false)
        {
            return;
        }

        if (entries.Length <= 1)
        {
            return;
        }

        if (Helper.HitAtCursor(out RaycastHit hit, Player.UseDistance, LayerMasks.MASK_Block))
        {
            CookingTable cookingTable = hit.transform.GetComponentInParent<CookingTable>();
            if (cookingTable != null)
            {
                CookingTable_Slot[] slots = cookingTable.GetComponentsInChildren<CookingTable_Slot>(true);
                if (slots != null)
                {
                    SO_CookingTable_Recipe[] allRecipes = Resources.LoadAll<SO_CookingTable_Recipe>("SO_CookingRecipes");
                    if (allRecipes != null && allRecipes.ContainsItems())
                    {
                        foreach (SO_CookingTable_Recipe recipe in allRecipes)
                        {
                            if (recipe.IsValid && recipe.RecipeType == cookingTable.cookingType)
                            {
                                //find any recipe based on the cheat entry and give it.
                                if (recipe.Result.UniqueName.Contains(entries[1], StringComparison.OrdinalIgnoreCase))
                                {
                                    CostMultiple[] costs = recipe.RecipeCost;
                                    int slotIndex = 0;
                                    // For costs of two of item A then one of item B, slots 0 and 1
                                    // receive A and slot 2 receives B. Each inserted item is the
                                    // first option of its cost, at full uses.
                                    for (int i = 0; i < costs.Length; i++)
                                    {
                                        CookingTable_Slot slot = null;
                                        CostMultiple recipeCost = costs[i];
                                        for (int j = 0; j < recipeCost.amount; j++)
                                        {
                                            slot = slots[slotIndex];
                                            if (slot.CurrentItem != null)
                                            {
                                                // The current item is picked up first, so the insert
                                                // goes into an empty slot.
                                                slot.OnPickupItem(null, slot, slot.CurrentItem);
                                            }
                                            slot.OnInsertItem(null, slot, new ItemInstance(recipeCost.items[0], 1, recipeCost.items[0].MaxUses));
                                            slotIndex++;
                                        }
                                    }
                                    return;
                                }
                            }
                        }
                    }
                }
            }
        }
        return;
    }

    /// <summary>
    /// Host-only. Resets the world shift to the centre through the scene's WorldShiftManager, if
    /// one exists.
    /// </summary>
    private static void WorldShift(CSteamID p_steamID)
    {
        if (Raft_Network.IsHost == false)
        {
            return;
        }

        WorldShiftManager worldShiftManager = UnityEngine.Object.FindObjectOfType<WorldShiftManager>();

        if (worldShiftManager != null)
        {
            worldShiftManager.ResetToCenter();
        }
    }

    /// <summary>
    /// Compares against the cached player, which is not filled lazily here, so Initialize must have
    /// run.
    /// </summary>
    private static bool IsSteamIDLocalPlayer(CSteamID p_steamID)
    {
        if (player.steamID == p_steamID)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the first remote user, in the collection's enumeration order, whose character name
    /// contains name ignoring case. Returns null when there is no network, no remote-user
    /// collection or no match.
    /// </summary>
    private static Network_Player GetPlayerFromName(string name)
    {
        if (network != null && network.remoteUsers != null)
        {
            foreach (Network_Player networkPlayer in network.remoteUsers.Values)
            {
                if (networkPlayer.characterSettings.Name.Contains(name, StringComparison.OrdinalIgnoreCase))
                {
                    return networkPlayer;
                }
            }
        }

        return null;
    }
}
