/*
 * Keeps the music, sound-effect, rumble and screen-shake toggles in one SettingsData object,
 * shared through a lazily created instance. Construction loads JSON saved under a fixed name,
 * falling back to a fresh SettingsData when loading fails, then applies the music and SFX flags to
 * audio category volumes. Setters change memory only, and nothing is written until
 * SaveUserSettingsToDisk is called.
 */
using UnityEngine;
using SwitchSaveData;
using System.IO;

public class SettingsModule
{
    public static SettingsModule _instance;

    private SettingsData settingsData;

    private const string filename = "SettingsData";

    /// <summary>
    /// The first call creates the instance, which loads settings and applies audio volumes.
    /// </summary>
    public static SettingsModule Instance()
    {
        if (_instance == null)
        {
            _instance = new SettingsModule();
        }

        return _instance;
    }

    public SettingsModule()
    {
        LoadUserSettingsFromDisk();
    }

    public void LoadUserSettingsFromDisk()
    {
        string jsonString = string.Empty;
        // Created before loading so that settingsData is never left unset when Load returns false.
        settingsData = new SettingsData();
        if (SaveDataManager.Load(ref jsonString, filename))
        {
            settingsData = JsonUtility.FromJson<SettingsData>(jsonString);
        }
        else
        {
            //Handle file doesnt exist.
            Debug.LogWarning("File does not exist, new settings save data created");
        }
        // Runs in both branches so that volumes match whichever settings ended up in memory.
        UpdateAudioController();
    }

    public void SaveUserSettingsToDisk()
    {
        Debug.Log("Saving data");

        //save to disk as json
        string jsonString = JsonUtility.ToJson(settingsData);

        SaveDataManager.Save(jsonString, filename);
    }

    /// <summary>
    /// Maps each flag to full (1.0) or muted (0.0) volume for its category, with no levels in
    /// between.
    /// </summary>
    private void UpdateAudioController()
    {
        if (settingsData.musicEnabled)
        {
            AudioController.SetCategoryVolume("Music", 1.0f);
        }
        else
        {
            AudioController.SetCategoryVolume("Music", 0.0f);
        }

        if (settingsData.sfxEnabled)
        {
            AudioController.SetCategoryVolume("SFX", 1.0f);
        }
        else
        {
            AudioController.SetCategoryVolume("SFX", 0.0f);
        }
    }

    public void SetMusicEnabled(bool enabled)
    {
        settingsData.musicEnabled = enabled;
        UpdateAudioController();
    }

    public bool GetMusicEnabled()
    {
        return settingsData.musicEnabled;
    }

    public void SetSfxEnabled(bool enabled)
    {
        settingsData.sfxEnabled = enabled;
        UpdateAudioController();
    }

    public bool GetSfxEnabled()
    {
        return settingsData.sfxEnabled;
    }
    
    /// <summary>
    /// Rumble and screen shake are only stored here, not applied, so other code reads them through
    /// the getters.
    /// </summary>
    public void SetRumbleEnabled(bool enabled)
    {
        settingsData.rumbleEnabled = enabled;
    }

    public bool GetRumbleEnabled(bool fromDisk = false)
    {
        return settingsData.rumbleEnabled;
    }

    public void SetScreenShakeEnabled(bool enabled)
    {
        settingsData.screenShakeEnabled = enabled;
    }

    public bool GetScreenShakeEnabled(bool fromDisk = false)
    {
        return settingsData.screenShakeEnabled;
    }

}
