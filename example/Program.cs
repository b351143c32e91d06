// The start: does the engine's part for one party level. It builds the scene objects, plays the
// level given on the command line through in the given time, and prints what came back.
// Usage: dotnet run --project example -- level_001 40
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using Steamworks;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Returns 2 when the arguments are missing or the time is not a number, 1 for a level id the
    /// catalogue lacks, and 0 after the level has been played and reported.
    /// </summary>
    public static int Main(string[] args)
    {
        float time;
        // The time is parsed with the invariant culture and without thousands separators, so
        // "40.5" reads as forty and a half seconds on any machine, while "40,5" fails and prints
        // the usage line.
        if (args.Length < 2 || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out time))
        {
            Console.WriteLine("Usage: dotnet run --project example -- <level id> <seconds>");
            return 2;
        }
        string levelId = args[0];
        // SaveDataManager builds every save path from this folder, so it has to be set before
        // anything reads or writes save data.
        Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "SaveData");
        // Each played frame counts as a thirtieth of a second, the same rate the catalogue's times
        // are counted in, and a sheep's timers drop by this much per Update.
        Time.deltaTime = 1.0f / 30;

        LevelDataHandler levels = LevelDataHandler.Instance();
        // A null entry means the id is not in the catalogue, so the run stops before it records
        // results for a level that does not exist.
        if (levels.GetLevelInformation(levelId) == null)
        {
            Console.WriteLine("Unknown level id: " + levelId);
            return 1;
        }
        CollectablesDataHandler collectables = CollectablesDataHandler.Instance();

        // The objects a party level holds.
        AchievementManager achievements = AchievementManager.Instance();
        // AddComponent runs the component's Awake before returning it, so fields set on the
        // result, like levelId here, are only assigned after Awake has run.
        new GameObject("Level Loader").AddComponent<LevelLoader>().levelId = levelId;
        Sheep[] sheep = { new GameObject("Sheep 1").AddComponent<Sheep>(), new GameObject("Sheep 2").AddComponent<Sheep>() };
        new GameObject("Sheep Manager").AddComponent<SheepManager>().sheepArray = sheep;
        // Teams pair with sheepArray by index: Sheep 1 is Red and Sheep 2 is Blue, so both arrays
        // must keep the same length and order.
        new GameObject("Multiplayer Manager").AddComponent<MultiPlayerManager>().sheepTeams = new[] { MultiPlayerManager.Team.Red, MultiPlayerManager.Team.Blue };
        Powerup powerup = new GameObject("Powerup").AddComponent<Powerup>();
        powerup.duration = 5;
        powerup.RandomiseType(powerup.type);
        VolleyballGameManager volleyballGame = new GameObject("Volleyball Game Manager").AddComponent<VolleyballGameManager>();
        VolleyballFloor redFloor = new GameObject("Red Floor").AddComponent<VolleyballFloor>();
        redFloor.SetUpFloor(volleyballGame, MultiPlayerManager.Team.Red);
        new GameObject("Blue Floor").AddComponent<VolleyballFloor>().SetUpFloor(volleyballGame, MultiPlayerManager.Team.Blue);
        GameObject ballObject = new GameObject("Volleyball");
        // The position is set before Volleyball is added because its Awake records it as the serve
        // position; Explode returns the ball to y = 10.
        ballObject.transform.localPosition = new Vector3(0, 10, 0);
        ballObject.AddComponent<Volleyball>();
        GameObject creditsObject = new GameObject("Credits");
        CreditsScreen credits = creditsObject.AddComponent<CreditsScreen>();
        // The RectTransform is a second component assigned by hand, and the object's own transform
        // stays a plain Transform.
        credits.rectTransform = creditsObject.AddComponent<RectTransform>();
        credits.rectTransform.localPosition = new Vector3(0, -300, 0);
        credits.rectTransform.sizeDelta = new Vector2(0, 600);

        // Play the level: pick up its collectables, finish it in the given time.
        foreach (CollectableInformation collectable in CollectablesDataHandler.collectableArray)
        {
            // Every catalogue collectable whose level id matches is picked up, so the report shows
            // this level fully collected.
            if (collectable.levelId == levelId)
            {
                collectables.GotCollectable(collectable.collectableId);
            }
        }
        int stars = levels.CalculateLevelStarCount(levelId, time);
        levels.UpdateLevelData(levelId, stars, time, 1);
        levels.UnlockLevels(levelId);
        achievements.CheckAchievements(levelId);
        for (int frame = 0; frame < 3; frame++)
        {
            // The manager gets three frames of Update after the check, and the Steam list printed
            // below shows what those frames stored.
            achievements.gameObject.SendMessage("Update");
        }

        // A sheep takes the powerup, the ball lands on the red floor, the credits roll.
        powerup.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(sheep[0].gameObject));
        powerup.gameObject.SendMessage("Update");
        redFloor.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(ballObject));
        credits.Enable();
        // Sixty Update messages at a thirtieth of a second each play two seconds of credits.
        for (int frame = 0; frame < 60; frame++)
        {
            creditsObject.SendMessage("Update");
        }

        // Progress, collectables and settings are written to the SaveData folder before the report
        // is printed.
        levels.Save();
        collectables.Save();
        SettingsModule.Instance().SaveUserSettingsToDisk();

        LocalisationManager localisation = LocalisationManager.Instance();
        string nextLevel = levels.GetNextLevel(levelId);
        LevelCollectables found = collectables.GetLevelCollectableData(levelId);
        Console.WriteLine();
        Console.WriteLine("Level: " + levelId + " \"" + localisation.GetTranslation(localisation.GetLevelLocalisationKeyForLevelId(levelId)) + "\" in "
            + localisation.GetTranslation(localisation.GetChapterLocalisationKeyForChapterId(levels.GetEpisodeIdForLevelId(levelId))));
        Console.WriteLine("Stars: " + stars + " for " + time.ToString(CultureInfo.InvariantCulture) + " s; "
            + levels.CalculateTimeDifferenceRequiredForNextStar(levelId, time).ToString("0.##", CultureInfo.InvariantCulture) + " s faster for the next star");
        Console.WriteLine("Next level: " + (nextLevel == "" ? "none, last in its episode" : nextLevel + (levels.IsLevelLocked(nextLevel) ? " (locked)" : " (unlocked)")));
        Console.WriteLine("Collectables: socks " + found.collectedSocks + "/" + found.maxSocks + ", cakes " + found.collectedCakes + "/" + found.maxCakes
            + ", bonuses " + found.collectedBonuses + "/" + found.maxBonuses);
        Console.Write("Achievements Steam holds:");
        // Achievement is a private nested enum, so it is found by reflection with NonPublic, and
        // its member names are the names asked of Steam.
        foreach (string name in Enum.GetNames(typeof(AchievementManager).GetNestedType("Achievement", BindingFlags.NonPublic)))
        {
            bool achieved;
            // A name is printed only when the call succeeds and reports it achieved;
            // GetAchievement returns false while the client is not running.
            if (SteamUserStats.GetAchievement(name, out achieved) && achieved)
            {
                Console.Write(" " + name);
            }
        }
        Console.WriteLine();
        Console.WriteLine("Volleyball: red " + volleyballGame.redScore + ", blue " + volleyballGame.blueScore + "; ball served again at y = " + ballObject.transform.localPosition.y);
        // powerup converts to bool through Object's operator, which is false once the powerup is
        // destroyed, so a destroyed powerup prints as taken.
        Console.WriteLine("Powerup " + powerup.type + (powerup ? " still there" : " taken"));
        foreach (Sheep s in sheep)
        {
            Console.WriteLine(s.name + " (" + MultiPlayerManager.instance.GetTeamOfSheep(s) + "): mega jump " + s.megaJumpTimer + " s, speed boost " + s.speedBoostTimer
                + " s, grow " + s.growTimer + " s, stunned " + s.stunTimer + " s");
        }
        // At most two decimals are shown, so float drift from the credits' movement does not
        // appear.
        Console.WriteLine("Credits at y = " + credits.rectTransform.localPosition.y.ToString("0.##", CultureInfo.InvariantCulture));
        return 0;
    }
}
