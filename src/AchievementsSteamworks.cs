using UnityEngine;
using Steamworks;

/// <summary>
/// Static bridge to the Steam user stats API. Stats are requested once, and stores are flushed from
/// Update only after the stats have been received.
/// </summary>
public class AchievementsSteamworks {
    static CGameID m_GameID;
    static bool m_bRequestedStats;
    static bool m_bStatsValid;
    static bool m_bStoreStats;
    protected static Callback<UserStatsReceived_t> m_UserStatsReceived;
    protected static Callback<UserStatsStored_t> m_UserStatsStored;
    protected static Callback<UserAchievementStored_t> m_UserAchievementStored;

    public static void Init() {
        // Does nothing without Steam. The Callback objects are kept in static fields so they stay
        // referenced and keep firing.
        if(!SteamManager.Initialized) { return; }
        m_GameID = new CGameID(SteamUtils.GetAppID());
        m_UserStatsReceived = Callback<UserStatsReceived_t>.Create(OnUserStatsReceived);
        m_UserStatsStored = Callback<UserStatsStored_t>.Create(OnUserStatsStored);
        m_UserAchievementStored = Callback<UserAchievementStored_t>.Create(OnAchievementStored);
        m_bRequestedStats = false;
        m_bStatsValid = false;
    }

    public static void Update() {
        if(!SteamManager.Initialized) { return; }
        if(!m_bRequestedStats) {
            // Is Steam loaded? If not, we can't get stats.
            if(!SteamManager.Initialized) {
                m_bRequestedStats = true;
                return;
            }
            // If yes, request our stats.
            bool bSuccess = SteamUserStats.RequestCurrentStats();

            // This function should only return false if we weren't logged in, and we already checked that.
            // But handle it being false again anyway, just to be safe.
            m_bRequestedStats = bSuccess;
        }

        // Nothing is stored until OnUserStatsReceived has confirmed stats for this game.
        if(!m_bStatsValid) {
            return;
        }

        // Store stats in the Steam database if necessary.
        if(m_bStoreStats) {
            // Achievements were already set in UnlockAchievement.

            // Store stats.
            bool bSuccess = SteamUserStats.StoreStats();
            // If this failed, we never sent anything to the server, try
            // again later.
            m_bStoreStats = !bSuccess;
        }
    }

    /// <summary>
    /// Only marks the achievement locally. Update uploads it with StoreStats once stats are valid.
    /// </summary>
    public static void UnlockAchievement(string id) {
        SteamUserStats.SetAchievement(id);
        m_bStoreStats = true;
    }

    private static void OnUserStatsReceived(UserStatsReceived_t pCallback) {
        if(!SteamManager.Initialized) { return; }

        // We may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
            if(EResult.k_EResultOK == pCallback.m_eResult) {
                m_bStatsValid = true;
            }
        }
    }

    private static void OnUserStatsStored(UserStatsStored_t pCallback) {
        // We may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
            if(EResult.k_EResultOK == pCallback.m_eResult) {
            } else if(EResult.k_EResultInvalidParam == pCallback.m_eResult) {
                // One or more stats we set broke a constraint. They've been reverted,
                // and we should re-iterate the values now to keep in sync.

                // Fake up a callback here so that we re-load the values.
                UserStatsReceived_t callback = new UserStatsReceived_t();
                // A synthetic OK callback for this game sets m_bStatsValid again after Steam has
                // reverted values.
                callback.m_eResult = EResult.k_EResultOK;
                callback.m_nGameID = (ulong)m_GameID;
                OnUserStatsReceived(callback);
            }
        }
    }

    private static void OnAchievementStored(UserAchievementStored_t pCallback) {
        // We may get callbacks for other games' stats arriving, ignore them
        if((ulong)m_GameID == pCallback.m_nGameID) {
        }
    }
}
