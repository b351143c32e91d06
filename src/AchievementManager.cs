using System.Collections.Generic;
using UnityEngine;
using Steamworks;

/// <summary>
/// Singleton that checks the achievement table after each level and forwards unlocks to
/// AchievementsSteamworks. It survives scene loads, so per-level counters in m_TempVars persist
/// until ClearTempVars is called.
/// </summary>
public class AchievementManager : MonoBehaviour {
    #region Singleton

    private static AchievementManager _instance = null;
    private static readonly object padlock = new object();

    /// <summary>
    /// Creates the manager on first use when no scene copy has run Awake yet. The lock keeps the
    /// null test and the assignment together.
    /// </summary>
    public static AchievementManager Instance() {
        lock (padlock) {
            if (_instance == null) {
                var g = new GameObject();
                g.name = "Achievement Manager";
                DontDestroyOnLoad(g);
                _instance = g.AddComponent<AchievementManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// A copy placed in a scene claims the slot only if it is empty. Any later copy destroys its
    /// own GameObject, so exactly one instance keeps the lookup and the counters.
    /// </summary>
    private void Awake() {
        lock (padlock) {
            if (_instance == null) {
                _instance = this;
                DontDestroyOnLoad(gameObject);
            } else if (this != _instance) {
                DestroyImmediate(gameObject);
            }
        }
    }

    #endregion

    enum Achievement {
        // Crimson Downs Achievements
        // 1. Complete 1st level in Crimson Downs
        Ach01_Cmplt_Un_1,
        // 2. Complete 5th level in Crimson Downs
        Ach02_Cmplt_Un_5,
        // 3. Complete 10th level in Crimson Downs
        Ach03_Cmplt_Un_10,
        // 4. Complete 15th level in Crimson Downs
        Ach04_Cmplt_Un_15,

        // London Academy Achievements
        // 5. Complete 1st level in London Academy
        Ach05_Cmplt_Lo_1,
        // 6. Complete 5th level in London Academy
        Ach06_Cmplt_Lo_5,
        // 7. Complete 10th level in London Academy
        Ach07_Cmplt_Lo_10,
        // 8. Complete 15th level in London Academy
        Ach08_Cmplt_Lo_15,

        // Special Project Achievements
        // 9. Complete 1st level in Special Project
        Ach09_Cmplt_Sp_1,
        // 10. Complete 5th level in Special Project
        Ach10_Cmplt_Sp_5,
        // 11. Complete 10th level in Special Project
        Ach11_Cmplt_Sp_10,
        // 12. Complete 15th level in Special Project
        Ach12_Cmplt_Sp_15,

        // Tournament Achievements
        // 13. Complete 1st level in Tournament
        Ach13_Cmplt_Tr_1,
        // 14. Complete 2nd level in Tournament
        Ach14_Cmplt_Tr_2,
        // 15. Complete 3rd level in Tournament
        Ach15_Cmplt_Tr_3,

        // Bonus Level Achievements
        // 16. Complete 1 bonus level
        Ach16_Cmplt_1_Bns,
        // 17. Complete 5 bonus levels
        Ach17_Cmplt_5_Bns,
        // 18. Complete 10 bonus levels
        Ach18_Cmplt_10_Bns,
        // 19. Complete 3 episodes without bonuses from previous episodes
        Ach19_1st_3_Eps_Bns,
        // 20. Complete 3 episodes
        Ach20_Cmplt_1st_3_Eps,
        // 21. Return to the spotlight with the Giant Cake in Bonus Level 1
        Ach21_Giant_Cake_Bo_1,

        // Hidden Achievements
        // 22. Roast Shaun in Special Project Mission 15
        Ach22_Roast_Shaun_Sp_15,
        // 23. Luggage: Complete 1st level in London
        Ach23_Cmplt_Luggage_Lo_1,
        // 24. Hulk: Smash at least 5 cameras in London Academy Mission 3
        Ach24_Smash_5_Cams_Lo_3,
        // 25. Snap Happy: Take at least 3 photos in London Academy Mission 3
        Ach25_3_Photos_Lo_3,
        // 26. Spots: Complete Mission 5 in London without using any chimneys
        Ach26_No_Chimney_Lo_5,
        // 27. Stair Lift: Complete Mission 14 in Crimson Downs using at most 2 chutes
        Ach27_2_Chutes_Un_14,
        // 28. Boom Box: Complete Mission 4 in Crimson Downs without using TNT
        Ach28_No_TNT_Un_4,
        // 29. Blown Up: Complete Mission 6 in Crimson Downs using at most 1 TNT
        Ach29_Min_TNT_Un_6,
        // 30. Beam Me Up: Complete Mission 4 in Special Project using at most 2 teleports
        Ach30_2_Teles_Sp_4,
        // 31. Swapper: Complete Mission 14 in Special Project with at most 1 swap
        Ach31_1_Swap_Sp_14,
        // 32. Complete Mission 15 in London with at least 3 picked up on the roof
        Ach32_Ride_Van_Lo_15,
        // 33. Tick Tock: Complete Mission 09 in London without setting off the explosives
        Ach33_No_Clock_Lo_9,
        // 34. Take Off!: Make at least 3 baddies fly in Mission 11 in London
        Ach34_All_Flying_Lo_11,
        // 35. Winger!: Complete Mission 06 in Special Project without kicking a football
        Ach35_No_Football_Sp_6,

        // 36. Get 3 stars in 1 mission
        Ach36_1_3Stars,
        // 37. Get 3 stars in 5 missions
        Ach37_5_3Stars,
        // 38. Get 3 stars in 30 missions
        Ach38_30_3Stars,
        // 39. 1st 3 Eps: Collect 3 stars in every mission in the first 3 episodes
        Ach39_1st_3_Eps_3Stars,
        // 40. Beat Dev Time: Collect 4 stars in any mission
        Ach40_Beat_Dev_Time,

        // 41. Collect 2 socks
        Ach41_2_Socks,
        // 42. Collect 12 socks
        Ach42_12_Socks,
        // 43. Collect 24 socks
        Ach43_24_Socks,
        // 44. Collect 50 socks
        Ach44_50_Socks,
        // 45. Collect 75 socks
        Ach45_75_Socks,
        // 46. 1st 3 Eps: Collect 01 sock in every mission in the first 3 episodes
        Ach46_1st_3_Eps_Socks,

        // 47. Collect 01 cake
        Ach47_Get_Cake,
        // 48. Collect 01 joypad
        Ach48_1_Joypad,
        // 49. Collect 15 cakes
        Ach49_15_Cakes,
        // 50. Collect 15 joypads
        Ach50_15_Joypads,
        // 51. 1st 3 Eps: Collect all the collectables in every mission in the first 3 episodes
        Ach51_1st_3_Collects,

        // 52. Hats off: Complete the game and get all 55 achievements
        Ach52_All_Achvs,

        // 53. Trouser Me: Find 01 pair of trousers
        Ach53_1_Pants,
        // 54. Slaxx Fan: Find all 08 pairs of trousers
        Ach54_All_Pants,
        Ach55_12_Socks,
    }

    /// <summary>
    /// The entry itself is passed to the check, so one check function can serve many entries with
    /// different level ids, counters and thresholds.
    /// </summary>
    private delegate bool AchievementCheck(Achievement_t achievement);

    /// <summary>
    /// m_strName and m_strDescription hold keys such as "AchT01", not display text. m_objCondition
    /// is a boxed int threshold. When it is null, each check falls back to its own default.
    /// </summary>
    private class Achievement_t {
        public Achievement m_eAchievementID;
        public string m_strName;
        public string m_strDescription;
        public bool m_bAchieved;
        public AchievementCheck m_delCheck;
        public string m_strLevelId;
        public string m_strTempVar;
        public object m_objCondition;

        public Achievement_t(Achievement achievementID, string name, string desc, AchievementCheck check, string levelId = null, string tempVar = null, object condition = null) {
            m_eAchievementID = achievementID;
            m_strName = name;
            m_strDescription = desc;
            m_bAchieved = false;
            m_delCheck = check;
            m_strLevelId = levelId;
            m_strTempVar = tempVar;
            m_objCondition = condition;
        }
    }

    /// <summary>
    /// Entries with a level id are checked only after that level. Entries without one go into the
    /// "shared" group, which is checked after every level.
    /// </summary>
    private Achievement_t[] m_Achievements = new Achievement_t[] {
        // 1 - 4: Crimson Downs Achievements
        new Achievement_t(Achievement.Ach01_Cmplt_Un_1, "AchT01", "AchD01", LevelCompleteCheck, "Level_001"), // Complete 1st level in Crimson Downs
        new Achievement_t(Achievement.Ach02_Cmplt_Un_5, "AchT02", "AchD02", LevelCompleteCheck, "Level_005"), // Complete 5th level in Crimson Downs
        new Achievement_t(Achievement.Ach03_Cmplt_Un_10, "AchT03", "AchD03", LevelCompleteCheck, "Level_010"), // Complete 10th level in Crimson Downs
        new Achievement_t(Achievement.Ach04_Cmplt_Un_15, "AchT04", "AchD04", LevelCompleteCheck, "Level_015"), // Complete Crimson Downs

        // 5 - 8: London Academy Achievements
        new Achievement_t(Achievement.Ach05_Cmplt_Lo_1, "AchT05", "AchD05", LevelCompleteCheck, "Level_016"), // Complete 1st level in London Academy
        new Achievement_t(Achievement.Ach06_Cmplt_Lo_5, "AchT06", "AchD06", LevelCompleteCheck, "Level_020"), // Complete 5th level in London Academy
        new Achievement_t(Achievement.Ach07_Cmplt_Lo_10, "AchT07", "AchD07", LevelCompleteCheck, "Level_025"), // Complete 10th level in London Academy
        new Achievement_t(Achievement.Ach08_Cmplt_Lo_15, "AchT08", "AchD08", LevelCompleteCheck, "Level_030"), // Complete London

        // 9 - 12: Special Project Achievements
        new Achievement_t(Achievement.Ach09_Cmplt_Sp_1, "AchT09", "AchD09", LevelCompleteCheck, "Level_031"), // Complete 1st level in Special Project
        new Achievement_t(Achievement.Ach10_Cmplt_Sp_5, "AchT10", "AchD10", LevelCompleteCheck, "Level_035"), // Complete 5th level in Special Project
        new Achievement_t(Achievement.Ach11_Cmplt_Sp_10, "AchT11", "AchD11", LevelCompleteCheck, "Level_040"), // Complete 10th level in Special Project
        new Achievement_t(Achievement.Ach12_Cmplt_Sp_15, "AchT12", "AchD12", LevelCompleteCheck, "Level_045"), // Complete Special Project

        // 13 - 15: Tournament Achievements
        new Achievement_t(Achievement.Ach13_Cmplt_Tr_1, "AchT13", "AchD13", LevelCompleteCheck, "Level_061"), // Complete 1st level in Tournament
        new Achievement_t(Achievement.Ach14_Cmplt_Tr_2, "AchT14", "AchD14", LevelCompleteCheck, "Level_062"), // Complete 2nd level in Tournament
        new Achievement_t(Achievement.Ach15_Cmplt_Tr_3, "AchT15", "AchD15", LevelCompleteCheck, "Level_063"), // Complete Tournament

        // 16 - 18: Any Bonus Level Completion Achievements
        new Achievement_t(Achievement.Ach16_Cmplt_1_Bns, "AchT16", "AchD16", BonusesCompletedCheck, null, null, 1), // Complete 1 bonus level
        new Achievement_t(Achievement.Ach17_Cmplt_5_Bns, "AchT17", "AchD17", BonusesCompletedCheck, null, null, 5), // Complete 5 bonus levels
        new Achievement_t(Achievement.Ach18_Cmplt_10_Bns, "AchT18", "AchD18", BonusesCompletedCheck, null, null, 10), // Complete 10 bonus levels
        new Achievement_t(Achievement.Ach19_1st_3_Eps_Bns, "AchT19", "AchD19", LevelCompleteCheck), // Complete 3 episodes without bonuses from previous episodes
        new Achievement_t(Achievement.Ach20_Cmplt_1st_3_Eps, "AchT20", "AchD20", LevelCompleteCheck), // Complete 3 episodes
        new Achievement_t(Achievement.Ach21_Giant_Cake_Bo_1, "AchT21", "AchD21", GiantCakeCheck, "Level_064"), // Return to the Spotlight with the Giant Cake

        // 22 - 35: Hidden Achievements
        new Achievement_t(Achievement.Ach22_Roast_Shaun_Sp_15, "AchT22", "AchD22", TempVarGreaterCheck, "Level_045", "roasted"),
        new Achievement_t(Achievement.Ach23_Cmplt_Luggage_Lo_1, "AchT23", "AchD23", TempVarGreaterAndCompleteCheck, "Level_016", "luggage"),
        new Achievement_t(Achievement.Ach24_Smash_5_Cams_Lo_3, "AchT24", "AchD24", TempVarGreaterCheck, "Level_018", "cams", 5),
        new Achievement_t(Achievement.Ach25_3_Photos_Lo_3, "AchT25", "AchD25", TempVarGreaterCheck, "Level_018", "photos", 3),
        new Achievement_t(Achievement.Ach26_No_Chimney_Lo_5, "AchT26", "AchD26", TempVarLessAndCompleteCheck, "Level_020", "chimneys"),
        new Achievement_t(Achievement.Ach27_2_Chutes_Un_14, "AchT27", "AchD27", TempVarLessAndCompleteCheck, "Level_014", "chutes", 2),
        new Achievement_t(Achievement.Ach28_No_TNT_Un_4, "AchT28", "AchD28", TempVarLessAndCompleteCheck, "Level_004", "tnt"),
        new Achievement_t(Achievement.Ach29_Min_TNT_Un_6, "AchT29", "AchD29", TempVarLessAndCompleteCheck, "Level_006", "tnt", 1),
        new Achievement_t(Achievement.Ach30_2_Teles_Sp_4, "AchT30", "AchD30", TempVarLessAndCompleteCheck, "Level_034", "teleports", 2),
        new Achievement_t(Achievement.Ach31_1_Swap_Sp_14, "AchT31", "AchD31", TempVarLessAndCompleteCheck, "Level_044", "swap", 1),
        new Achievement_t(Achievement.Ach32_Ride_Van_Lo_15, "AchT32", "AchD32", TempVarGreaterAndCompleteCheck, "Level_030", "onroof", 3),
        new Achievement_t(Achievement.Ach33_No_Clock_Lo_9, "AchT33", "AchD33", TempVarLessAndCompleteCheck, "Level_024", "clock"),
        new Achievement_t(Achievement.Ach34_All_Flying_Lo_11, "AchT34", "AchD34", TempVarGreaterCheck, "Level_026", "flying", 3),
        new Achievement_t(Achievement.Ach35_No_Football_Sp_6, "AchT35", "AchD35", TempVarLessAndCompleteCheck, "Level_036", "football"),

        // 36 - 40: 3-Star Achievements
        new Achievement_t(Achievement.Ach36_1_3Stars, "AchT36", "AchD36", ThreeStarsCheck, null, null, 1), // Get 3 stars in 1 mission
        new Achievement_t(Achievement.Ach37_5_3Stars, "AchT37", "AchD37", ThreeStarsCheck, null, null, 5), // Get 3 stars in 5 missions
        new Achievement_t(Achievement.Ach38_30_3Stars, "AchT38", "AchD38", ThreeStarsCheck, null, null, 30), // Get 3 stars in 30 missions
        new Achievement_t(Achievement.Ach39_1st_3_Eps_3Stars, "AchT39", "AchD39", LevelCompleteCheck), // Collect 3 stars in every mission in the first 3 episodes
        new Achievement_t(Achievement.Ach40_Beat_Dev_Time, "AchT40", "AchD40", DevTimeCheck), // Collect 4 stars in any mission

        // 41 - 46: Sock Collection Achievements
        new Achievement_t(Achievement.Ach41_2_Socks, "AchT41", "AchD41", SocksCollectedCheck, null, null, 2), // Collect 2 socks
        new Achievement_t(Achievement.Ach42_12_Socks, "AchT42", "AchD42", SocksCollectedCheck, null, null, 12), // Collect 12 socks
        new Achievement_t(Achievement.Ach43_24_Socks, "AchT43", "AchD43", SocksCollectedCheck, null, null, 24), // Collect 24 socks
        new Achievement_t(Achievement.Ach44_50_Socks, "AchT44", "AchD44", SocksCollectedCheck, null, null, 50), // Collect 50 socks
        new Achievement_t(Achievement.Ach45_75_Socks, "AchT45", "AchD45", SocksCollectedCheck, null, null, 75), // Collect 75 socks
        new Achievement_t(Achievement.Ach46_1st_3_Eps_Socks, "AchT46", "AchD46", LevelCompleteCheck), // Collect 1 sock in every mission in the first 3 episodes

        // 47 - 51: Collect Achievements
        new Achievement_t(Achievement.Ach47_Get_Cake, "AchT47", "AchD47", CakesCollectedCheck, null, null, 1), // Collect 1 cake
        new Achievement_t(Achievement.Ach48_1_Joypad, "AchT48", "AchD48", JoypadsCollectedCheck, null, null, 1), // Collect 1 joypad
        new Achievement_t(Achievement.Ach49_15_Cakes, "AchT49", "AchD49", CakesCollectedCheck, null, null, 15), // Collect 15 cakes
        new Achievement_t(Achievement.Ach50_15_Joypads, "AchT50", "AchD50", JoypadsCollectedCheck, null, null, 15), // Collect 15 joypads
        new Achievement_t(Achievement.Ach51_1st_3_Collects, "AchT51", "AchD51", LevelCompleteCheck), // Collect all the collectables in every mission in the first 3 episodes

        // 52: Completionist Achievement
        new Achievement_t(Achievement.Ach52_All_Achvs, "AchT52", "AchD52", LevelCompleteCheck), // Complete the game and get all 55 achievements

        // 53 - 55: Trouser Achievements
        new Achievement_t(Achievement.Ach53_1_Pants, "AchT53", "AchD53", LevelCompleteCheck), // Find 1 pair of trousers
        new Achievement_t(Achievement.Ach54_All_Pants, "AchT54", "AchD54", LevelCompleteCheck), // Find all 8 pairs of trousers
        new Achievement_t(Achievement.Ach55_12_Socks, "AchT55", "AchD55", SocksCollectedCheck, null, null, 12), // Collect 12 socks
    };

    /// <summary>
    /// Keyed by the lower-cased level id, or by "shared" for entries without one.
    /// </summary>
    Dictionary<string, List<Achievement_t>> m_AchvLookup = new Dictionary<string, List<Achievement_t>>();
    /// <summary>
    /// Per-level counters that gameplay sets by name, for example "tnt" or "cams". The hidden
    /// achievements read them.
    /// </summary>
    Dictionary<string, int> m_TempVars = new Dictionary<string, int>();

    /// <summary>
    /// Registers the Steam callbacks first, then builds the level lookup from the table.
    /// </summary>
    private void OnEnable() {
        AchievementsSteamworks.Init();
        Init();
    }

    private void Update() {
        AchievementsSteamworks.Update();
    }

    // Initialised the Achievement Lookup to group each achievement by Level Id
    private void Init() {
        // Appends to the lists without clearing them, so the lookup is expected to be empty on
        // entry.
        for(int i = 0; i < m_Achievements.Length; i++) {
            var achievement = m_Achievements[i];
            // A null or empty level id groups the entry under "shared". Lower-casing turns
            // "Level_001" into "level_001", so the key matches whatever case CheckAchievements is
            // called with.
            var id = string.IsNullOrEmpty(achievement.m_strLevelId)
                ? "shared"
                : achievement.m_strLevelId;
            id = id.ToLower();

            if(!m_AchvLookup.ContainsKey(id)) {
                m_AchvLookup.Add(id, new List<Achievement_t>());
            }

            m_AchvLookup[id].Add(achievement);
        }
    }

    /// <summary>
    /// levelId must not be null, because ToLower is called on it. The level's own group is
    /// evaluated before the shared group.
    /// </summary>
    public void CheckAchievements(string levelId) {
        // Check Level Specific Achievements
        levelId = levelId.ToLower();
        if (m_AchvLookup.ContainsKey(levelId)) {
            List<Achievement_t> levelAchievements = m_AchvLookup[levelId];
            for (int i = 0, count = levelAchievements.Count; i < count; i++) {
                Achievement_t achievement = levelAchievements[i];
                // The check runs before the achieved flag is tested, so its side reads happen even
                // for entries that are already achieved.
                if (achievement.m_delCheck(achievement) && !achievement.m_bAchieved) {
                    Debug.Log("Unlocked Achievement: " + achievement.m_eAchievementID.ToString());
                    UnlockAchievement(achievement);
                }
            }
        }

        // Check Shared Achievements
        if (m_AchvLookup.ContainsKey("shared")) {
            List<Achievement_t> sharedAchievements = m_AchvLookup["shared"];
            for (int i = 0, count = sharedAchievements.Count; i < count; i++) {
                Achievement_t achievement = sharedAchievements[i];
                if (achievement.m_delCheck(achievement) && !achievement.m_bAchieved) {
                    Debug.Log("Unlocked Achievement: " + achievement.m_eAchievementID.ToString());
                    UnlockAchievement(achievement);
                }
            }
        }
    }

    /// <summary>
    /// The enum member name is sent to Steam as the API name, for example "Ach01_Cmplt_Un_1".
    /// Renaming a member changes the achievement it targets.
    /// </summary>
    private void UnlockAchievement(Achievement_t achievement) {
        achievement.m_bAchieved = true;
        AchievementsSteamworks.UnlockAchievement(achievement.m_eAchievementID.ToString());
    }

    /// <summary>
    /// Overwrites any earlier value, so callers must pass running totals, not increments.
    /// </summary>
    public void SetTempVar(string key, int value) {
        if (m_TempVars.ContainsKey(key)) {
            m_TempVars[key] = value;
        } else {
            m_TempVars.Add(key, value);
        }
    }

    /// <summary>
    /// An unset key reads as -1. It therefore fails every "greater" threshold, which is at least 1
    /// in the table, and meets every "less" threshold, which is at least 0.
    /// </summary>
    public int GetTempVar(string key) {
        if (!m_TempVars.ContainsKey(key)) {
            return -1;
        }
        return m_TempVars[key];
    }

    /// <summary>
    /// Resets all counters at once. Values otherwise carry over between levels.
    /// </summary>
    public void ClearTempVars() {
        m_TempVars.Clear();
    }

    // Common Check Functions
    private static bool LevelCompleteCheck(Achievement_t achievement) {
        // Compares against the currently loaded level ignoring case, like the lower-cased lookup
        // key: the table holds "Level_001", the catalogue "level_001".
        var levelId = LevelLoader.instance.levelId;
        if(achievement.m_strLevelId == null || !string.Equals(achievement.m_strLevelId, levelId, System.StringComparison.OrdinalIgnoreCase)) {
            return false;
        }
        return LevelDataHandler.Instance().GetLevelSaveData(levelId).levelCompleted;
    }

    private static bool BonusesCompletedCheck(Achievement_t achievement) {
        // Only a boxed int counts as a threshold. Otherwise the default is 1. Example: Ach17
        // carries 5, so it passes once GetBonusesCompleted returns 5 or more.
        var count = (achievement.m_objCondition is int) ? (int)achievement.m_objCondition : 1;
        return LevelDataHandler.Instance().GetBonusesCompleted() >= count;
    }

    private static bool TempVarGreaterCheck(Achievement_t achievement) {
        var count = (achievement.m_objCondition is int) ? (int)achievement.m_objCondition : 1;
        // Goes through Instance() because the check is static. Example: Ach24 passes when "cams"
        // is 5 or more.
        return AchievementManager.Instance().GetTempVar(achievement.m_strTempVar) >= count;
    }

    private static bool TempVarGreaterAndCompleteCheck(Achievement_t achievement) {
        // Level completion is tested first, so the counter only matters for a finished run of this
        // entry's level.
        if (!LevelCompleteCheck(achievement)) {
            return false;
        }
        return TempVarGreaterCheck(achievement);
    }

    private static bool TempVarLessCheck(Achievement_t achievement) {
        // The default 0 means "none used". Example: Ach28 passes with "tnt" at 0. Ach29 carries 1,
        // so one TNT is still allowed.
        var count = (achievement.m_objCondition is int) ? (int)achievement.m_objCondition : 0;
        return AchievementManager.Instance().GetTempVar(achievement.m_strTempVar) <= count;
    }

    private static bool TempVarLessAndCompleteCheck(Achievement_t achievement) {
        if (!LevelCompleteCheck(achievement)) {
            return false;
        }
        return TempVarLessCheck(achievement);
    }

    private static bool ThreeStarsCheck(Achievement_t achievement) {
        var count = (achievement.m_objCondition is int) ? (int)achievement.m_objCondition : 1;
        // Example: Ach38 carries 30, so it needs GetThreeStarLevels to return at least 30.
        return LevelDataHandler.Instance().GetThreeStarLevels() >= count;
    }

    private static bool DevTimeCheck(Achievement_t achievement) {
        // Reads the save data of the currently loaded level. A rating of 4 stars is the "beat dev
        // time" result.
        var id = LevelLoader.instance.levelId;
        var data = LevelDataHandler.Instance().GetLevelSaveData(id);
        return data.stars >= 4;
    }

    private static bool SocksCollectedCheck(Achievement_t achievement) {
        // Unlike the threshold checks above, a missing threshold here never passes instead of
        // defaulting to 1.
        if (!(achievement.m_objCondition is int)) {
            return false;
        }
        var count = (int)achievement.m_objCondition;
        return CollectablesDataHandler.Instance().GetTotalSocksCollected() >= count;
    }

    private static bool JoypadsCollectedCheck(Achievement_t achievement) {
        if (!(achievement.m_objCondition is int)) {
            return false;
        }
        var count = (int)achievement.m_objCondition;
        return CollectablesDataHandler.Instance().GetTotalJoypadsCollected() >= count;
    }

    private static bool CakesCollectedCheck(Achievement_t achievement) {
        if (!(achievement.m_objCondition is int)) {
            return false;
        }
        var count = (int)achievement.m_objCondition;
        return CollectablesDataHandler.Instance().GetTotalCakesCollected() >= count;
    }

    private static bool GiantCakeCheck(Achievement_t achievement) {
        // Passes on any cake collected in the entry's own level, by its catalogue id ("level_064"),
        // not on totals.
        return CollectablesDataHandler.Instance().GetCollectedCakes(achievement.m_strLevelId.ToLower()) > 0;
    }
}
