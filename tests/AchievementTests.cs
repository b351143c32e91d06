/*
 * Tests that AchievementManager unlocks each achievement once, only at its threshold, from level
 * results, collectables and per-level counters, and that Steam holds an unlock only after stats
 * have arrived. Each test records progress through the data handlers, runs a check for one level
 * and reads the unlocks it logs. A manager frame then hands unlocks on to Steam, and SteamHolds
 * reads back what Steam stored.
 */
using Steamworks;
using Xunit;

public class AchievementTests : GameTest
{
    [Fact]
    public void CompletingTheFirstLevelUnlocksItsAchievementOnceAndSteamStoresIt()
    {
        AchievementManager manager = AchievementManager.Instance();
        // With no result recorded the achievement must not appear, so the later unlock can only
        // come from UpdateLevelData.
        Assert.DoesNotContain("Ach01_Cmplt_Un_1", Check("level_001"));

        LevelDataHandler.Instance().UpdateLevelData("level_001", 2, 40, 1);
        Assert.Contains("Unlocked Achievement: Ach01_Cmplt_Un_1", Check("level_001"));
        Frame(manager);
        // Steam holds the achievement only after a manager frame has passed it on.
        Assert.True(SteamHolds("Ach01_Cmplt_Un_1"));

        // A second check after it is held must not unlock it again.
        Assert.DoesNotContain("Ach01_Cmplt_Un_1", Check("level_001"));
    }

    [Fact]
    public void ThresholdAchievementsUnlockAtTheirThresholdsAndNotBelow()
    {
        LevelDataHandler levels = LevelDataHandler.Instance();
        CollectablesDataHandler collectables = CollectablesDataHandler.Instance();
        Assert.DoesNotContain("Unlocked", Check("level_064"));

        // Four levels at three stars with a time of 10 reach Ach16_Cmplt_1_Bns and Ach36_1_3Stars,
        // but not the counts that Ach17_Cmplt_5_Bns and Ach37_5_3Stars need.
        foreach (string levelId in new[] { "level_046", "level_047", "level_048", "level_049" })
        {
            levels.UpdateLevelData(levelId, 3, 10, 1);
        }
        string log = Check("level_049");
        Assert.Contains("Ach16_Cmplt_1_Bns", log);
        Assert.Contains("Ach36_1_3Stars", log);
        Assert.DoesNotContain("Ach17_Cmplt_5_Bns", log);
        Assert.DoesNotContain("Ach37_5_3Stars", log);
        Assert.DoesNotContain("Ach40_Beat_Dev_Time", log);

        // A fifth level, at time 5, reaches those counts and also unlocks Ach40_Beat_Dev_Time.
        levels.UpdateLevelData("level_050", 4, 5, 1);
        log = Check("level_050");
        Assert.Contains("Ach17_Cmplt_5_Bns", log);
        Assert.Contains("Ach37_5_3Stars", log);
        Assert.Contains("Ach40_Beat_Dev_Time", log);

        collectables.GotCollectable("gemU3a");
        // gemU3a alone is short of Ach41_2_Socks; after gemU3b it unlocks even though the check is
        // run for level_064.
        Assert.DoesNotContain("Ach41_2_Socks", Check("level_003"));
        collectables.GotCollectable("gemU3b");
        collectables.GotCollectable("bonus46");
        collectables.GotCollectable("cake02");
        log = Check("level_064");
        Assert.Contains("Ach41_2_Socks", log);
        Assert.Contains("Ach48_1_Joypad", log);
        Assert.Contains("Ach47_Get_Cake", log);
        // Ach21_Giant_Cake_Bo_1 waits for cake64 in particular, which is collected just below.
        Assert.DoesNotContain("Ach21_Giant_Cake_Bo_1", log);

        collectables.GotCollectable("cake64");
        Assert.Contains("Ach21_Giant_Cake_Bo_1", Check("level_064"));
    }

    [Fact]
    public void PerLevelCountersUnlockHiddenAchievements()
    {
        AchievementManager manager = AchievementManager.Instance();
        // A cams count of 4 does not unlock Ach24_Smash_5_Cams_Lo_3 and 5 does, so the threshold
        // sits at exactly 5.
        manager.SetTempVar("cams", 4);
        Assert.DoesNotContain("Ach24_Smash_5_Cams_Lo_3", Check("level_018"));
        manager.SetTempVar("cams", 5);
        Assert.Contains("Ach24_Smash_5_Cams_Lo_3", Check("level_018"));

        LevelDataHandler.Instance().UpdateLevelData("level_004", 1, 100, 1);
        // With tnt set to 1, Ach28_No_TNT_Un_4 stays locked; after ClearTempVars, tnt reads -1 and
        // the same check unlocks it.
        manager.SetTempVar("tnt", 1);
        Assert.DoesNotContain("Ach28_No_TNT_Un_4", Check("level_004"));
        manager.ClearTempVars();
        Assert.Equal(-1, manager.GetTempVar("tnt"));
        Assert.Contains("Ach28_No_TNT_Un_4", Check("level_004"));
    }

    [Fact]
    public void CounterChecksFallBackToTheirDefaultsAndLessChecksNeedTheLevelCompleted()
    {
        AchievementManager manager = AchievementManager.Instance();
        // A roasted count of 0 does not unlock Ach22_Roast_Shaun_Sp_15, and 1 does.
        manager.SetTempVar("roasted", 0);
        Assert.DoesNotContain("Ach22_Roast_Shaun_Sp_15", Check("level_045"));
        manager.SetTempVar("roasted", 1);
        Assert.Contains("Ach22_Roast_Shaun_Sp_15", Check("level_045"));

        // A chimneys count of 0 is not enough alone; Ach26_No_Chimney_Lo_5 unlocks only after
        // level_020 has a recorded result.
        manager.SetTempVar("chimneys", 0);
        Assert.DoesNotContain("Ach26_No_Chimney_Lo_5", Check("level_020"));
        LevelDataHandler.Instance().UpdateLevelData("level_020", 1, 100, 1);
        Assert.Contains("Ach26_No_Chimney_Lo_5", Check("level_020"));
    }

    [Fact]
    public void SteamStoresUnlocksOnlyAfterStatsArriveAndRevalidatesOnInvalidParam()
    {
        // While stats requests fail, the unlock is still found, but Steam does not hold it even
        // after a later frame in which requests succeed.
        SteamUserStats.statsResult = EResult.k_EResultFail;
        AchievementManager manager = AchievementManager.Instance();
        LevelDataHandler.Instance().UpdateLevelData("level_005", 1, 100, 1);
        Assert.Contains("Ach02_Cmplt_Un_5", Check("level_005"));
        Frame(manager);
        SteamUserStats.statsResult = EResult.k_EResultOK;
        Frame(manager);
        Assert.False(SteamHolds("Ach02_Cmplt_Un_5"));

        ulong gameId = (ulong)new CGameID(SteamUtils.GetAppID());
        // A stored-stats result of InvalidParam makes the next frame store the unlock, and Steam
        // then holds it.
        Callback<UserStatsStored_t>.Raise(new UserStatsStored_t { m_nGameID = gameId, m_eResult = EResult.k_EResultInvalidParam });
        Frame(manager);
        Assert.True(SteamHolds("Ach02_Cmplt_Un_5"));
    }
}
