/*
 * Checks the level catalogue in LevelDataHandler: next-level and episode lookups, star limits
 * taken from a level's times, and star totals after progress is recorded. Each test starts from
 * the fresh singleton that GameTest gives it, so no progress is recorded at the start.
 */
using Xunit;

public class CatalogueTests : GameTest
{
    [Fact]
    public void CatalogueAnswersForKnownAndUnknownLevels()
    {
        LevelDataHandler levels = LevelDataHandler.Instance();
        Assert.Equal("hsh1_level_005", levels.GetNextLevel("hsh1_level_002"));
        // level_015 is last in its episode, so it has no next level and the answer is an empty
        // string.
        Assert.Equal("", levels.GetNextLevel("level_015"));
        Assert.Equal("level_047", levels.GetNextLevel("level_046"));
        Assert.True(levels.IsLevelIdLastInEpisode("level_015"));
        Assert.False(levels.IsLevelIdLastInEpisode("level_014"));
        Assert.Equal("underground", levels.GetEpisodeIdForLevelId("level_015"));
        // A bonus level has two episode answers: by id it is listed under "bonus", while
        // GetLevelEpisode gives "underground", the episode it sits in.
        Assert.True(levels.IsLevelBonus("level_050"));
        Assert.Equal("bonus", levels.GetEpisodeIdForLevelId("level_050"));
        Assert.Equal("underground", levels.GetLevelEpisode("level_050"));
        Assert.Contains("level_050", levels.GetLevelsForEpisode("bonus"));
        // level_015 ends underground, so level_018 is third within the episode that follows.
        Assert.Equal(3, levels.GetLevelNumber("level_018"));
        Assert.True(levels.IsLevelTraining("level_062"));
        Assert.False(levels.IsLevelTraining("level_002"));
        Assert.Equal(1854, levels.GetLevelInformation("level_001").parTime);

        // Unknown ids give 0, empty strings, null or an empty list rather than throwing.
        Assert.Equal(0, levels.GetLevelNumber("no_such_level"));
        Assert.Equal("", levels.GetLevelEpisode("no_such_level"));
        Assert.Equal("", levels.GetEpisodeIdForLevelId("no_such_level"));
        Assert.Equal("", levels.GetNextLevel("no_such_level"));
        Assert.Null(levels.GetLevelInformation("no_such_level"));
        Assert.Empty(levels.GetLevelsForEpisode("no_such_episode"));
    }

    [Fact]
    public void StarsFollowTheTimeAndEpisodeCountsCapEachLevelAtThree()
    {
        LevelDataHandler levels = LevelDataHandler.Instance();
        Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { levels.CalculateLevelStarCount("level_001", 10), levels.CalculateLevelStarCount("level_001", 20),
            levels.CalculateLevelStarCount("level_001", 40), levels.CalculateLevelStarCount("level_001", 70) });

        // The episode total of 5 counts level_001 as 3, its four stars capped, plus 2 for
        // level_002.
        levels.UpdateLevelData("level_001", 4, 10, 1);
        levels.UpdateLevelData("level_002", 2, 60, 1);
        Assert.Equal(5, levels.GetEpisodeStarCount("underground"));
        Assert.Equal(45, levels.GetEpisodeMaxStarCount("underground"));
        Assert.Equal(0, levels.GetEpisodeMaxStarCount("no_such_episode"));
        // Only level_001 has three or more stars, so the count is 1.
        Assert.Equal(1, levels.GetThreeStarLevels());
    }

    [Fact]
    public void StarLimitsAreInclusiveAndTheNextStarNeedsTheGapToTheNextLimit()
    {
        // hsh1_level_001: par 2760, brisk 1380, dev 480 frames, that is 92, 46 and 16 seconds.
        LevelDataHandler levels = LevelDataHandler.Instance();
        // A time equal to a limit still earns that limit's star: 16 s gives 4, 46 s gives 3, 92 s
        // gives 2, and 92.5 s, just past par, gives 1.
        Assert.Equal(new[] { 4, 3, 2, 1 }, new[] { levels.CalculateLevelStarCount("hsh1_level_001", 16), levels.CalculateLevelStarCount("hsh1_level_001", 46),
            levels.CalculateLevelStarCount("hsh1_level_001", 92), levels.CalculateLevelStarCount("hsh1_level_001", 92.5f) });
        // The gap is measured to the next limit down: 100 - 92 = 8, 50 - 46 = 4, 20 - 16 = 4, and
        // at 16 s there is no further star, so 0.
        Assert.Equal(new[] { 8f, 4f, 4f, 0f }, new[] { levels.CalculateTimeDifferenceRequiredForNextStar("hsh1_level_001", 100), levels.CalculateTimeDifferenceRequiredForNextStar("hsh1_level_001", 50),
            levels.CalculateTimeDifferenceRequiredForNextStar("hsh1_level_001", 20), levels.CalculateTimeDifferenceRequiredForNextStar("hsh1_level_001", 16) });
    }
}
