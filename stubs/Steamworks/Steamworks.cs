// Stand-in for the online service (Steamworks): player ids, and peer-to-peer packets that carry the
// message objects themselves. Sending adds (receiver, message) to SteamNetworking.sent; the host or a
// test puts incoming packets and remote players' joins and leaves in, and the game reads them.
using System.Collections.Generic;

namespace Steamworks
{
    public struct CSteamID
    {
        public ulong m_SteamID;

        public CSteamID(ulong id)
        {
            m_SteamID = id;
        }

        public static bool operator ==(CSteamID x, CSteamID y) => x.m_SteamID == y.m_SteamID;
        public static bool operator !=(CSteamID x, CSteamID y) => !(x == y);
        public override bool Equals(object other) => other is CSteamID id && id == this;
        public override int GetHashCode() => m_SteamID.GetHashCode();
        public override string ToString() => m_SteamID.ToString();
    }

    public enum EP2PSend
    {
        k_EP2PSendReliable
    }

    public static class SteamNetworking
    {
        public static readonly List<(CSteamID receiver, object message)> sent = new List<(CSteamID receiver, object message)>();
        static readonly Queue<(CSteamID sender, object message)> incoming = new Queue<(CSteamID sender, object message)>();
        static readonly Queue<(CSteamID remote, bool joined)> sessions = new Queue<(CSteamID remote, bool joined)>();

        public static bool SendP2PPacket(CSteamID receiver, object message, EP2PSend sendType)
        {
            sent.Add((receiver, message));
            return true;
        }

        public static void Deliver(CSteamID sender, object message) => incoming.Enqueue((sender, message));

        public static bool ReadP2PPacket(out object message, out CSteamID sender)
        {
            bool any = incoming.TryDequeue(out (CSteamID sender, object message) packet);
            (sender, message) = packet;
            return any;
        }

        // A remote player joins or leaves the session.
        public static void Join(CSteamID remote) => sessions.Enqueue((remote, true));
        public static void Leave(CSteamID remote) => sessions.Enqueue((remote, false));

        public static bool ReadSessionEvent(out CSteamID remote, out bool joined)
        {
            bool any = sessions.TryDequeue(out (CSteamID remote, bool joined) session);
            (remote, joined) = session;
            return any;
        }

        internal static void Clear()
        {
            sent.Clear();
            incoming.Clear();
            sessions.Clear();
        }
    }

    // Achievements and stats are kept by the service; a reset is recorded here.
    public static class SteamUserStats
    {
        public static int resets;

        public static bool ResetAllStats(bool achievementsToo)
        {
            resets++;
            return true;
        }
    }
}
