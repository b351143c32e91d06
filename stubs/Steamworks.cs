// Stand-in for the Steam client (Steamworks and SteamManager), which cannot be had here. It plays a
// running client: the achievements a game sets are kept in memory and stored when it stores its
// stats, and its callbacks are raised at once. Nothing reaches a Steam server.
using System;
using System.Collections.Generic;

public static class SteamManager
{
    /// <summary>
    /// Whether the client is running; a test sets it false to play Steam not running.
    /// </summary>
    public static bool Initialized = true;
}

namespace Steamworks
{
    public struct AppId_t
    {
        public uint m_AppId;

        public AppId_t(uint appId)
        {
            m_AppId = appId;
        }
    }

    public struct CGameID
    {
        ulong m_GameID;

        public CGameID(AppId_t appId)
        {
            m_GameID = appId.m_AppId;
        }

        public static explicit operator ulong(CGameID gameId)
        {
            return gameId.m_GameID;
        }
    }

    public enum EResult
    {
        k_EResultOK,
        k_EResultFail,
        k_EResultInvalidParam,
    }

    public struct UserStatsReceived_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    public struct UserStatsStored_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    public struct UserAchievementStored_t
    {
        public ulong m_nGameID;
        public EResult m_eResult;
    }

    public static class SteamUtils
    {
        public static AppId_t GetAppID()
        {
            return new AppId_t(1);
        }
    }

    public class Callback<T>
    {
        public delegate void DispatchDelegate(T param);

        static readonly List<DispatchDelegate> s_Handlers = new List<DispatchDelegate>();

        public static Callback<T> Create(DispatchDelegate func)
        {
            s_Handlers.Add(func);
            return new Callback<T>();
        }

        /// <summary>
        /// Calls every registered handler of T, as the client does when a T arrives.
        /// </summary>
        public static void Raise(T param)
        {
            foreach (DispatchDelegate handler in s_Handlers.ToArray())
            {
                handler(param);
            }
        }
    }

    public static class SteamUserStats
    {
        /// <summary>
        /// What the client answers a stats request with; a test sets another to play a failed one.
        /// </summary>
        public static EResult statsResult = EResult.k_EResultOK;

        static readonly HashSet<string> s_Set = new HashSet<string>();
        static readonly HashSet<string> s_Stored = new HashSet<string>();

        static ulong GameID()
        {
            return (ulong)new CGameID(SteamUtils.GetAppID());
        }

        public static bool RequestCurrentStats()
        {
            if (!SteamManager.Initialized) { return false; }
            Callback<UserStatsReceived_t>.Raise(new UserStatsReceived_t { m_nGameID = GameID(), m_eResult = statsResult });
            return true;
        }

        public static bool SetAchievement(string name)
        {
            if (!SteamManager.Initialized) { return false; }
            s_Set.Add(name);
            return true;
        }

        /// <summary>
        /// Stores every achievement set so far and reports each newly stored one.
        /// </summary>
        public static bool StoreStats()
        {
            if (!SteamManager.Initialized) { return false; }
            List<string> newlyStored = new List<string>();
            foreach (string name in s_Set)
            {
                if (s_Stored.Add(name))
                {
                    newlyStored.Add(name);
                    Console.WriteLine("Steam: stored achievement " + name);
                }
            }
            Callback<UserStatsStored_t>.Raise(new UserStatsStored_t { m_nGameID = GameID(), m_eResult = EResult.k_EResultOK });
            foreach (string name in newlyStored)
            {
                Callback<UserAchievementStored_t>.Raise(new UserAchievementStored_t { m_nGameID = GameID(), m_eResult = EResult.k_EResultOK });
            }
            return true;
        }

        /// <summary>
        /// achieved tells whether StoreStats has stored it.
        /// </summary>
        public static bool GetAchievement(string name, out bool achieved)
        {
            achieved = s_Stored.Contains(name);
            return SteamManager.Initialized;
        }
    }
}
