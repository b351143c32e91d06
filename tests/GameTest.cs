using System;
using System.IO;
using System.Reflection;
using Steamworks;
using UnityEngine;
using Xunit;

// The singletons and the Steam stand-in are shared by every test, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty save folder, with fresh singletons, a running Steam client and a
/// loaded level that Check sets.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid());
        LevelDataHandler._instance = null;
        CollectablesDataHandler._instance = null;
        SettingsModule._instance = null;
        HackManager._instance = null;
        HackManager.unlockedCount = 0;
        LocalisationManager._instance = null;
        typeof(AchievementManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        SteamManager.Initialized = true;
        SteamUserStats.statsResult = EResult.k_EResultOK;
        new GameObject("Level Loader").AddComponent<LevelLoader>();
        Time.deltaTime = 0.5f;
    }

    public void Dispose()
    {
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }
    }

    /// <summary>
    /// Checks achievements after the level, as the game does, and returns what that logged.
    /// </summary>
    protected static string Check(string levelId)
    {
        LevelLoader.instance.levelId = levelId;
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            AchievementManager.Instance().CheckAchievements(levelId);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    protected static bool SteamHolds(string achievement)
    {
        bool achieved;
        SteamUserStats.GetAchievement(achievement, out achieved);
        return achieved;
    }

    protected static void Frame(Component component)
    {
        component.gameObject.SendMessage("Update");
    }

    protected static void Touch(Component touched, GameObject other)
    {
        touched.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
    }
}
