/*
 * Covers text lookup in LocalisationManager, settings that drive audio volumes and persist to
 * disk, and switching and unlocking hacks in HackManager. A reload is done by clearing a
 * singleton's _instance, so that the next Instance() call reads from the save folder again.
 */
using Xunit;

public class OptionsTests : GameTest
{
    [Fact]
    public void EnglishTextLoadsAndUnknownLanguagesFallBackToIt()
    {
        LocalisationManager localisation = LocalisationManager.Instance();
        // Chapter and level ids map to keys first, and keys map to text, so underground reads
        // "Crimson Downs" and level_016 reads "Mission 1".
        Assert.Equal("Crimson Downs", localisation.GetTranslation(localisation.GetChapterLocalisationKeyForChapterId("underground")));
        Assert.Equal("Level16", localisation.GetLevelLocalisationKeyForLevelId("level_016"));
        Assert.Equal("Mission 1", localisation.GetTranslation("Level16"));
        // Level keys keep the prefix, capitalise Level and drop the underscore, so hsh1_level_003
        // becomes hsh1_Level03.
        Assert.Equal("hsh1_Level03", localisation.GetLevelLocalisationKeyForLevelId("hsh1_level_003"));
        Assert.Equal("Training61", localisation.GetTrainingLocalisationKeyForLevelId("level_061"));

        // An unsupported code falls back to English, and a key with no entry gives null.
        localisation.SetLanguageCode("xx");
        Assert.Equal("en", localisation.GetLanguageCode());
        Assert.Equal("London Academy", localisation.GetTranslation("Episode1"));
        Assert.Null(localisation.GetTranslation("NoSuchKey"));
    }

    [Fact]
    public void ChineseTextGetsASpaceAfterPunctuationThatIsNotLast()
    {
        LocalisationManager localisation = LocalisationManager.Instance();
        localisation.SetLanguageCode("zh-Hans");
        Assert.Equal("zh-Hans", localisation.GetLanguageCode());
        // In Chinese a space follows each punctuation mark that has more text after it. A mark at
        // the very end gets no space.
        Assert.Equal("好。 吗", localisation.GetTranslation("Middle"));
        Assert.Equal("好。", localisation.GetTranslation("End"));
        Assert.Equal("好！ 吗？ 吗， 吗", localisation.GetTranslation("Spaced"));
    }

    [Fact]
    public void SettingsDriveTheAudioAndSurviveSaveAndLoad()
    {
        SettingsModule settings = SettingsModule.Instance();
        Assert.True(settings.GetMusicEnabled() && settings.GetSfxEnabled() && settings.GetRumbleEnabled() && settings.GetScreenShakeEnabled());

        settings.SetMusicEnabled(false);
        settings.SetRumbleEnabled(false);
        // Turning music off sets the Music category volume to 0 at once and leaves SFX at 1.
        Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));
        Assert.Equal(1f, AudioController.GetCategoryVolume("SFX"));
        settings.SaveUserSettingsToDisk();

        // The volume is raised by hand before the reload. Music can only read 0 again if the fresh
        // instance applies the saved setting itself.
        AudioController.SetCategoryVolume("Music", 1f);
        SettingsModule._instance = null;
        settings = SettingsModule.Instance();
        Assert.False(settings.GetMusicEnabled());
        Assert.False(settings.GetRumbleEnabled());
        Assert.True(settings.GetSfxEnabled() && settings.GetScreenShakeEnabled());
        Assert.Equal(0f, AudioController.GetCategoryVolume("Music"));
    }

    [Fact]
    public void HacksSwitchOffTogetherComeBackFromSaveAndUnlockInOrder()
    {
        HackManager manager = HackManager.Instance();
        Assert.False(manager.HacksActive());
        manager.hacks.lightningTouch.active = true;
        Assert.True(manager.HacksActive());
        manager.Save();
        manager.DeactivateAll();
        Assert.False(manager.HacksActive());
        manager.Load();
        Assert.True(manager.hacks.lightningTouch.active);

        // Unlocking goes by count in a fixed order that is not by name: a count of 2 opens HackT03
        // but not HackT02, and lowering the count closes it again.
        HackManager.unlockedCount = 2;
        Assert.True(manager.IsUnlocked("HackT03"));
        Assert.False(manager.IsUnlocked("HackT02"));
        Assert.False(manager.IsUnlocked("NoSuchHack"));
        HackManager.unlockedCount = 1;
        Assert.False(manager.IsUnlocked("HackT03"));
    }
}
