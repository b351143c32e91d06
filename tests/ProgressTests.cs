/*
 * Checks that level and collectable progress is recorded, counted, saved to the persistent data
 * folder and read back by a fresh instance. A reload is done by nulling _instance. The merge test
 * writes its save files before the first Instance() call, so the load reads them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void CollectedItemsSurviveSaveAndAFreshLoad()
    {
        CollectablesDataHandler collectables = CollectablesDataHandler.Instance();
        collectables.GotCollectable("gemU3a");
        // An id outside the catalogue is ignored, while gemU3a counts among the socks.
        collectables.GotCollectable("no_such_item");
        Assert.False(collectables.HasBeenCollected("no_such_item"));
        Assert.Equal(1, collectables.GetTotalSocksCollected());
        collectables.Save();

        CollectablesDataHandler._instance = null;
        collectables = CollectablesDataHandler.Instance();
        Assert.True(collectables.HasBeenCollected("gemU3a"));
        Assert.False(collectables.HasBeenCollected("gemU3b"));

        // Formatting clears the saved file too, since a fresh instance also reads the item as not
        // collected.
        collectables.FormatCollectableSaveData();
        Assert.False(collectables.HasBeenCollected("gemU3a"));
        CollectablesDataHandler._instance = null;
        Assert.False(CollectablesDataHandler.Instance().HasBeenCollected("gemU3a"));
    }

    [Fact]
    public void CollectableCountsFollowTheLevelAndEpisode()
    {
        CollectablesDataHandler collectables = CollectablesDataHandler.Instance();
        collectables.GotCollectable("gemU3a");
        collectables.GotCollectable("bonus46");

        // level_003 holds 2 socks, 1 cake and 1 bonus. gemU3a fills one sock and bonus46 fills the
        // bonus.
        LevelCollectables level = collectables.GetLevelCollectableData("level_003");
        Assert.Equal(new[] { 2, 1, 1, 0, 1, 1 }, new[] { level.maxSocks, level.collectedSocks, level.maxCakes, level.collectedCakes, level.maxBonuses, level.collectedBonuses });
        Assert.Equal(new[] { 2, 1, 1, 0, 1, 1 }, new[] { collectables.GetMaxSocks("level_003"), collectables.GetCollectedSocks("level_003"),
            collectables.GetMaxCakes("level_003"), collectables.GetCollectedCakes("level_003"), collectables.GetMaxBonuses("level_003"), collectables.GetCollectedBonuses("level_003") });

        LevelCollectables episode = collectables.GetEpisodeCollectableData("underground");
        Assert.Equal(1, episode.collectedSocks);
        Assert.Equal(1, episode.collectedBonuses);
        // The episode adds up its levels, so its maximum is above one level's, and an unknown
        // episode adds up to zero.
        Assert.True(episode.maxSocks > level.maxSocks);
        LevelCollectables unknown = collectables.GetEpisodeCollectableData("no_such_episode");
        Assert.Equal(0, unknown.maxSocks + unknown.maxCakes + unknown.maxBonuses);

        // In the totals bonus46 counts as a joypad, and it unlocks level_046. An unknown item
        // unlocks nothing.
        Assert.Equal(new[] { 1, 0, 1 }, new[] { collectables.GetTotalSocksCollected(), collectables.GetTotalCakesCollected(), collectables.GetTotalJoypadsCollected() });
        Assert.Equal("level_046", collectables.BonusLevelUnlocked("bonus46"));
        Assert.Equal("", collectables.BonusLevelUnlocked("no_such_item"));
    }

    [Fact]
    public void LevelProgressKeepsTheBestAndUnlocksTheNextTwoAndSurvivesAFreshLoad()
    {
        LevelDataHandler levels = LevelDataHandler.Instance();
        // Stars and time keep the better of the two runs, 2 and 40, while attempts add up to 1 + 2
        // = 3.
        levels.UpdateLevelData("level_001", 2, 40, 1);
        levels.UpdateLevelData("level_001", 1, 50, 2);
        // After level_001 the next two levels open, level_002 and level_005, and level_003 stays
        // locked.
        levels.UnlockLevels("level_001");
        // Completing level_064 is what brings the bonus count to 1.
        levels.UpdateLevelData("level_064", 1, 200, 1);
        levels.UnlockLevel("hsh1_level_001");
        levels.Save();

        LevelDataHandler._instance = null;
        levels = LevelDataHandler.Instance();
        LevelSaveData level = levels.GetLevelSaveData("level_001");
        Assert.Equal(2, level.stars);
        Assert.Equal(40f, level.bestTime);
        Assert.Equal(3, level.attempts);
        Assert.True(level.levelCompleted);
        Assert.False(levels.IsLevelLocked("level_002"));
        Assert.False(levels.IsLevelLocked("level_005"));
        Assert.True(levels.IsLevelLocked("level_003"));
        Assert.False(levels.IsLevelLocked("hsh1_level_001"));
        Assert.Equal(1, levels.GetBonusesCompleted());

        levels.UnlockAllLevels();
        Assert.False(levels.IsLevelLocked("level_003"));
        // Formatting resets the saved progress, so a fresh load sees level_001 as not completed
        // and level_002 locked again.
        levels.FormatLevelSaveData();
        LevelDataHandler._instance = null;
        Assert.False(LevelDataHandler.Instance().GetLevelSaveData("level_001").levelCompleted);
        Assert.True(LevelDataHandler.Instance().IsLevelLocked("level_002"));
    }

    [Fact]
    public void UnlockLevelsPassesCompletedLevelsAndCountsUnlockedIncompleteOnes()
    {
        LevelDataHandler levels = LevelDataHandler.Instance();
        levels.UpdateLevelData("level_001", 1, 100, 1);
        levels.UnlockLevel("level_002");
        levels.UpdateLevelData("level_005", 1, 100, 1);
        // Completed levels are passed over, and an unlocked level that is not completed counts
        // toward the two. So from level_005 only level_003 opens and level_004 stays locked.
        levels.UnlockLevels("level_005");
        Assert.False(levels.IsLevelLocked("level_003"));
        Assert.True(levels.IsLevelLocked("level_004"));

        levels.UpdateLevelData("level_046", 1, 100, 1);
        // From level_046 the two levels opened are level_064 and level_047, and level_048 stays
        // locked.
        levels.UnlockLevels("level_046");
        Assert.False(levels.IsLevelLocked("level_064"));
        Assert.False(levels.IsLevelLocked("level_047"));
        Assert.True(levels.IsLevelLocked("level_048"));
    }

    [Fact]
    public void LoadMergesSavedEntriesByIdDroppingUnknownAndKeepingMissingOnes()
    {
        // The folder has to be created first, because GameTest only sets the path. Each file holds
        // one unknown id and one real id.
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Application.persistentDataPath).FullName, "LevelSaveData"),
            "{\"levelSaveDataArray\":[{\"id\":\"no_such_level\",\"stars\":1},{\"id\":\"level_002\",\"stars\":3,\"levelCompleted\":true}]}");
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "CollectableSaveData"),
            "{\"collectableDataArray\":[{\"id\":\"no_such_item\",\"collected\":true},{\"id\":\"cake02\",\"collected\":true}]}");

        LevelDataHandler levels = LevelDataHandler.Instance();
        // Saved entries are matched by id. level_002 takes its stored stars, the unknown id is
        // dropped, level_001 keeps its default locked entry, and the array stays as long as the
        // catalogue.
        Assert.Equal(3, levels.GetLevelSaveData("level_002").stars);
        Assert.Null(levels.GetLevelSaveData("no_such_level"));
        Assert.True(levels.GetLevelSaveData("level_001").locked);
        Assert.Equal(LevelDataHandler.levelArray.Length, levels.levelData.levelSaveDataArray.Length);

        CollectablesDataHandler collectables = CollectablesDataHandler.Instance();
        // Collectables merge the same way, and cake02 counts as level_002's cake.
        Assert.Equal(1, collectables.GetCollectedCakes("level_002"));
        Assert.False(collectables.HasBeenCollected("no_such_item"));
        Assert.Equal(CollectablesDataHandler.collectableArray.Length, collectables.collectablesData.collectableDataArray.Length);
    }
}
